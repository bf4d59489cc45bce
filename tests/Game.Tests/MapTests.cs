/*
 * Drives the campaign map and the Ready panel by tapping hierarchy paths from a fresh main menu,
 * then checks labels, sprites and lock effects. OpenMap edits the player data before it taps the
 * General mode button, so the map panel is built from the edited data. MapItem and Star read the
 * open map panel's item list by child index, so they only work after OpenMap. Most tests use a new
 * data path. The reopen test reuses one path so that a second start reads back what the first one
 * saved.
 */
using UnityEngine;
using Xunit;

// Jobs 6 and 7: the campaign map and the Ready panel, run from the main menu.
public class MapTests
{
	/// <summary>
	/// Prefixes joined to child paths for GameRun.Label, IsShown and Tap lookups inside the
	/// instantiated map and Ready panels.
	/// </summary>
	private const string MAP = "Panel_Map(Clone)/";
	private const string READY = "Panel_Ready(Clone)/";

	/// <summary>
	/// With clearedMaps 3, maps 0 to 2 get three Normal stars and maps 1 to 3 are opened. That
	/// leaves map 3 as the first open, uncleared map and map 4 still locked. clearedMaps must stay
	/// below the map count minus one, or data.maps[i + 1] indexes past the end.
	/// </summary>
	private static void OpenMap(string dataPath, int clearedMaps = 0)
	{
		GameRun.StartToMainMenu(dataPath);
		PlayerData data = SystemManager.GetPlayerData();
		for (int i = 0; i < clearedMaps; i++)
		{
			// Casting MapDifficulty.Normal to int selects that difficulty's entry in each map's
			// per-difficulty array.
			data.maps[i][(int)MapDifficulty.Normal].starCount = 3;
			data.maps[i + 1][(int)MapDifficulty.Normal].isOpen = true;
		}
		GameRun.Tap("Panel_Main(Clone)/Buttons_Mode/Button_Mode_General");
	}

	private static GameObject MapItem(int index)
	{
		// The map buttons are children in mission order: child 1 is the item that, when tapped,
		// shows 1-2 Mission1-2.
		return Engine.Find(MAP + "Content/Items/Items").transform.GetChild(index).gameObject;
	}

	private static string Star(int map, int star)
	{
		// Star slots count from 0, so Star(2, 2) is the third star of the third map item.
		return MapItem(map).transform.FindChild("Stars/Sprite_Star" + star).GetComponent<UISprite>().spriteName;
	}

	[Fact]
	public void NewProfileSeesChapterOneWithOnlyTheFirstMapOpen()
	{
		OpenMap(GameRun.NewDataPath());
		Assert.Equal("Chapter1", GameRun.Label(MAP + "Content/Title/Label_Index"));
		Assert.Equal("1-1 Mission1-1", GameRun.Label(MAP + "Content/Info/Labels/Label_Name"));
		Assert.Equal("x200", GameRun.Label(MAP + "Content/Info/Items/Item_Reward_Coin/Label_Count"));
		// Chapter one shows no star lock and has no left arrow, since no chapter comes before it.
		Assert.False(GameRun.IsShown(MAP + "Top/Lock"));
		Assert.False(GameRun.IsShown(MAP + "Top/Button_Left"));
		Assert.False(MapItem(0).transform.FindChild("Effect21_Lock").gameObject.activeSelf);
		Assert.True(MapItem(1).transform.FindChild("Effect21_Lock").gameObject.activeSelf);
		Assert.Equal("Star_Black", Star(0, 0));

		// A locked map can be looked at but not played.
		UICamera.Tap(MapItem(1));
		Assert.Equal("1-2 Mission1-2", GameRun.Label(MAP + "Content/Info/Labels/Label_Name"));
		// Play on a locked map only raises the flying message; the Ready panel is not opened.
		GameRun.Tap(MAP + "Buttons_Down/Button_Play");
		Assert.Equal("Mission is lock", GameRun.Label("Message_Fly(Clone)/Label_Text"));
		// So can a difficulty the Normal maps have not opened yet.
		GameRun.Tap(MAP + "Buttons_Down/Button_H");
		// Switching difficulty updates GameConst.currentDifficulty at once, and map 0 is locked
		// again because a new profile opens no Hard entries.
		Assert.Equal(MapDifficulty.Hard, GameConst.currentDifficulty);
		Assert.True(MapItem(0).transform.FindChild("Effect21_Lock").gameObject.activeSelf);
		GameRun.Tap(MAP + "Buttons_Down/Button_Play");
		// One second gives a delayed Ready panel time to appear, so its absence is a real refusal.
		Engine.RunSeconds(1f);
		Assert.False(GameRun.IsShown("Panel_Ready(Clone)"));

		// The next chapter stays locked until the stars reach its need.
		GameRun.Tap(MAP + "Top/Button_Right");
		// The chapter change is awaited before its title and lock are read.
		Engine.RunSeconds(1f);
		Assert.Equal("Chapter2", GameRun.Label(MAP + "Content/Title/Label_Index"));
		Assert.True(GameRun.IsShown(MAP + "Top/Lock"));
		// Engine.Exceptions gathers errors logged during the run; empty means no step threw.
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ClearedMapsShowTheirStarsAndTheSniperMapAsksForARifle()
	{
		OpenMap(GameRun.NewDataPath(), 3);
		// Three stars on map 2 turn every slot golden, including slot 2.
		Assert.Equal("Star_Golden", Star(2, 2));
		Assert.False(MapItem(3).transform.FindChild("Effect21_Lock").gameObject.activeSelf);
		Assert.True(MapItem(4).transform.FindChild("Effect21_Lock").gameObject.activeSelf);

		// The starting deputy rifle is too weak for the sniper map on Elite.
		SystemManager.GetPlayerData().maps[3][(int)MapDifficulty.Elite].isOpen = true;
		// The Elite entry of map 3 was opened directly, so selecting that map on the Elite tab
		// reaches the rifle check instead of the lock message.
		GameRun.Tap(MAP + "Buttons_Down/Button_E");
		UICamera.Tap(MapItem(3));
		GameRun.Tap(MAP + "Buttons_Down/Button_Play");
		Assert.Equal("Your sniper rifle needs firepower 14000 for this mission", GameRun.Label("Message_Sniper_Require(Clone)/Label_Text"));
		GameRun.Tap("Message_Sniper_Require(Clone)/Button_Close");

		// With no rifle at all, Go leads to the shop's sniper page.
		SystemManager.GetPlayerData().deputyWeaponIndex = 0;
		GameRun.Tap(MAP + "Buttons_Down/Button_Play");
		Assert.Equal("Equip a sniper rifle for this mission", GameRun.Label("Message_Sniper_Require(Clone)/Label_Text"));
		GameRun.Tap("Message_Sniper_Require(Clone)/Button_Go");
		// Go hands the shop its page through GameConst.equipmentType and closes the message.
		Assert.Equal(EquipmentType.Sniper, GameConst.equipmentType);
		Assert.False(GameRun.IsShown("Message_Sniper_Require(Clone)"));
	}

	[Fact]
	public void AWeakWeaponIsWarnedAndMayGoOnToReady()
	{
		OpenMap(GameRun.NewDataPath());
		// Opening map 0's Hard entry lets Play reach the firepower check: the requirement is 4000
		// and the starting loadout gives 1940.
		SystemManager.GetPlayerData().maps[0][(int)MapDifficulty.Hard].isOpen = true;
		GameRun.Tap(MAP + "Buttons_Down/Button_H");
		GameRun.Tap(MAP + "Buttons_Down/Button_Play");
		Assert.Equal("NEED: firepower4000\nHave: firepower1940", GameRun.Label("Message_WeaponRequire(Clone)/Label_Text"));
		GameRun.Tap("Message_WeaponRequire(Clone)/Button_Continue");
		// Continue accepts the warning; half a second lets the Ready panel open with the Hard
		// label in its colour tag.
		Engine.RunSeconds(0.5f);
		Assert.Equal("[f05005]Hard mode", GameRun.Label(READY + "Info/Label_Dif"));
	}

	[Fact]
	public void ReadySellsPreBattlePropsForWhatTheyCost()
	{
		OpenMap(GameRun.NewDataPath());
		GameRun.Tap(MAP + "Buttons_Down/Button_Play");
		Engine.RunSeconds(0.5f);
		Assert.Equal("1-1 Mission1-1", GameRun.Label(READY + "Info/Label_Name"));
		Assert.Equal("Destroy all enemies", GameRun.Label(READY + "Info/Label_Condition0"));
		Assert.Equal("Grenade X1", GameRun.Label(READY + "Props/Prop0/Label_Name"));

		// 115 gems with 100: refused, and the currency shop is offered.
		GameRun.Tap(READY + "Props/Prop0/Button_Buy");
		// A refused purchase changes nothing: the grenade count stays 0.
		Assert.Equal("Diamondis not enough.Please recharge", GameRun.Label("Message_Ask(Clone)/Label_Large"));
		Assert.Equal("0", GameRun.Label(READY + "Counts/Label_Grenade"));
		GameRun.Tap("Message_Ask(Clone)/Button_Cancel");

		// 100 plus 100 gives 200 gems; the buy then costs 115, leaving 85, and the count becomes
		// 1.
		SystemManager.AddGem(100);
		GameRun.Tap(READY + "Props/Prop0/Button_Buy");
		Assert.Equal("1", GameRun.Label(READY + "Counts/Label_Grenade"));
		Assert.Equal(85, SystemManager.GetGemCount());
		Assert.True(GameRun.IsShown("Message_Hint(Clone)"));
	}

	[Fact]
	public void PlayTakesPowerAndAsksForTheLevelScene()
	{
		OpenMap(GameRun.NewDataPath());
		GameRun.Tap(MAP + "Buttons_Down/Button_Play");
		Engine.RunSeconds(0.5f);
		// One below POWER_GENERAL_COUNT is too little: Play offers power for sale, and the level
		// name is not set to 01.
		SystemManager.GetPlayerData().power = GameConst.POWER_GENERAL_COUNT - 1;
		GameRun.Tap(READY + "Buttons/Button_Play");
		Assert.True(GameRun.IsShown("Message_BuyPower(Clone)"));
		Assert.NotEqual("01", LoadingManager.GetInstance().GetLevelName());

		// At POWER_MAX, one Play deducts POWER_GENERAL_COUNT once and asks LoadingManager for
		// level 01.
		SystemManager.GetPlayerData().power = GameConst.POWER_MAX;
		GameRun.Tap(READY + "Buttons/Button_Play");
		Assert.Equal(GameConst.POWER_MAX - GameConst.POWER_GENERAL_COUNT, SystemManager.GetPlayerData().power);
		Assert.Equal("01", LoadingManager.GetInstance().GetLevelName());
		Assert.True(GameRun.IsShown("Loading/Panel_Loading"));
	}

	[Fact]
	public void ANewlyOpenedMapIsUnlockedOnTheMapAndChosenAgainNextStart()
	{
		string dataPath = GameRun.NewDataPath();
		OpenMap(dataPath);
		GameRun.Tap("Panel_Top/Button_Back");
		Assert.True(GameRun.IsShown("Panel_Main(Clone)/Buttons_Mode"));

		SystemManager.GetPlayerData().maps[1][(int)MapDifficulty.Normal].isOpen = true;
		// isUpdateMap makes the next map opening show map 1's unlock; 2.5 seconds lets that
		// finish, after which the new map is unlocked and selected.
		GameConst.isUpdateMap = true;
		GameRun.Tap("Panel_Main(Clone)/Buttons_Mode/Button_Mode_General");
		Engine.RunSeconds(2.5f);
		Assert.False(MapItem(1).transform.FindChild("Effect21_Lock").gameObject.activeSelf);
		Assert.Equal("1-2 Mission1-2", GameRun.Label(MAP + "Content/Info/Labels/Label_Name"));

		// Restarting on the same path shows 1-2 still chosen, so the selection was saved.
		OpenMap(dataPath);
		Assert.Equal("1-2 Mission1-2", GameRun.Label(MAP + "Content/Info/Labels/Label_Name"));
	}

	[Fact]
	public void PassingTheFirstBossOpensSurvivalAndSaysSoOnce()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// currentMap is pointed at map 5's Normal entry and passed before UpdateMapData runs,
		// which unlocks survival but not PK.
		GameConst.currentMap = SystemManager.GetPlayerData().maps[5][(int)MapDifficulty.Normal];
		GameConst.currentMap.isPass = true;
		SystemManager.UpdateMapData();
		Assert.True(SystemManager.IsEndlessModeUnlock());
		Assert.False(SystemManager.IsPKModeUnlock());
		Assert.Equal(GameConst.TEXT_ENDLESS_MODE_UNLOCK, GameRun.Label("Message_MapOpen(Clone)/Label_Text"));
		GameRun.Tap("Message_MapOpen(Clone)/Button_Close");
		// A second UpdateMapData after the close must not raise the message again; one frame gives
		// any new popup time to appear.
		SystemManager.UpdateMapData();
		Engine.RunFrames(1);
		Assert.False(GameRun.IsShown("Message_MapOpen(Clone)"));
	}
}
