/*
 * Starts the game from the Init scene on a fresh or reused data directory. It checks loading, the
 * new profile built from tables, saving and reloading PlayerData.xml, the reward buttons, mode
 * locks, the power timer and purchase, currency checks and the daily time line. GameRun.Start only
 * begins loading, while StartToMainMenu reaches the menu. Engine.RunSeconds and RunFrames advance
 * engine time, so timers and delayed popups are checked without real waiting. A fresh profile
 * holds 5000 coins, 100 gems and 10 of 10 power.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 1-3 and the main menu's reward buttons, run from the Init scene as the start runs them.
public class StartTests
{
	private const string TOP = "UI Root/Panel_Top/";
	private const string MAIN = "Panel_Main(Clone)/";

	[Fact]
	public void FirstStartReachesTheMainMenuWithTopBarAndLockedModes()
	{
		GameRun.Start(GameRun.NewDataPath());
		UILabel progress = Engine.Find("Panel_Loading/Label_Progress").GetComponent<UILabel>();
		// Right after Start the progress reads below 100%; three seconds of engine time finish
		// loading into the Main scene.
		Assert.True(int.Parse(progress.text.TrimEnd('%')) < 100);
		Engine.RunSeconds(3f);
		Assert.Equal("100%", progress.text);
		Assert.Empty(Engine.Exceptions);
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.False(GameRun.IsShown("Loading/Panel_Loading"));
		Assert.Equal("5000", GameRun.Label(TOP + "Coin/Label_Number"));
		Assert.Equal("100", GameRun.Label(TOP + "Gem/Label_Number"));
		Assert.Equal("10/10", GameRun.Label(TOP + "Power/Label_Number"));
		Assert.True(GameRun.IsShown(MAIN + "Buttons_Mode/Button_Mode_Endless/Button_Lock"));
		Assert.True(GameRun.IsShown(MAIN + "Buttons_Mode/Button_Mode_PK/Button_Lock"));
		// A first start is a new day: the sign-in gift comes up over the menu.
		Assert.True(GameRun.IsShown("Popup_Gift(Clone)/Button_Get"));
	}

	[Fact]
	public void NewProfileIsBuiltFromTheTables()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		PlayerData data = SystemManager.GetPlayerData();
		// Only weapons 0 and 20 and armour 0 are owned. Weapon 1 already counts as unlocked while
		// Weapon6 does not.
		Assert.Equal(new[] { 0, 20 }, data.weapons.Where(w => w.isGot).Select(w => w.index));
		Assert.Equal(25, data.weapons.Count);
		Assert.Equal(new[] { 0 }, data.armors.Where(a => a.isGot).Select(a => a.index));
		Assert.True(EquipmentManager.IsUnlock(data.weapons[1]));
		Assert.False(data.weapons[(int)WeaponType.Weapon6_KuangBao].isUnlock);
		Assert.Equal(20, data.deputyWeaponIndex);
		Assert.Equal(9, data.weaponParts.Count);
		Assert.Equal(9, data.armorParts.Count);
		Assert.All(data.weaponParts, p => Assert.Equal(0, p.count));
		Assert.Equal(GameConst.MAP_LEVEL_COUNT, data.maps.Count);
		// Of all the map and difficulty entries, only map 0 on Normal is open.
		Assert.Single(data.maps.SelectMany(m => m), m => m.isOpen);
		Assert.True(data.maps[0][(int)MapDifficulty.Normal].isOpen);
		Assert.Equal(15, data.todayMissions.Count);
		Assert.Equal(new[] { 2, 4, 6 }, data.BoxGifts.Select(g => g.boxGiftDay));
		Assert.Equal(3, data.props.Count);
		Assert.Equal(6, data.buyProps.Count);
	}

	[Fact]
	public void ProfileIsSavedAndLoadedOnTheNextStart()
	{
		string dataPath = GameRun.NewDataPath();
		GameRun.StartToMainMenu(dataPath);
		// The review button adds 50 gems after 1.5 s and hides itself. The state is written to
		// PlayerData.xml, so the next start shows the same.
		GameRun.Tap(MAIN + "Buttons_Plugins/Button_Review");
		Engine.RunSeconds(1.5f);
		Assert.Equal("150", GameRun.Label(TOP + "Gem/Label_Number"));
		Assert.False(GameRun.IsShown(MAIN + "Buttons_Plugins/Button_Review"));
		Assert.True(File.Exists(Path.Combine(dataPath, "PlayerData.xml")));

		GameRun.StartToMainMenu(dataPath);
		Assert.Empty(Engine.Exceptions);
		Assert.Equal("150", GameRun.Label(TOP + "Gem/Label_Number"));
		Assert.False(GameRun.IsShown(MAIN + "Buttons_Plugins/Button_Review"));
		// Same day: no sign-in popup the second time.
		Assert.False(GameRun.IsShown("Popup_Gift(Clone)/Button_Get"));
	}

	[Fact]
	public void ResetSwitchStartsAFreshProfile()
	{
		string dataPath = GameRun.NewDataPath();
		GameRun.StartToMainMenu(dataPath);
		SystemManager.AddGem(1000);
		SystemManager.UpdatePlayerData();
		// After Reset, a Managers object gets a DebugManager with isClearArchive set, added before
		// SystemManager. The gem count is back to the new-profile 100, not the saved 1100.
		Engine.Reset();
		GameObject managers = new GameObject("Managers");
		managers.AddComponent<DebugManager>().isClearArchive = true;
		managers.AddComponent<SystemManager>();
		Assert.Equal(100, SystemManager.GetGemCount());
	}

	[Fact]
	public void VideoAndReviewButtonsGiveTheirRewards()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		GameRun.Tap(MAIN + "Buttons_Plugins/Button_Video");
		// The video button adds 500 coins (5000 to 5500) and shows them in the reward hint.
		Assert.Equal("5500", GameRun.Label(TOP + "Coin/Label_Number"));
		Assert.Equal("x500", GameRun.Label("Message_Hint(Clone)/Items/Item_Reward(Clone)/Label_Count"));
		GameRun.Tap(MAIN + "Buttons_Plugins/Button_Review");
		Engine.RunSeconds(1.5f);
		Assert.Equal(150, SystemManager.GetGemCount());
		Assert.False(GameRun.IsShown(MAIN + "Buttons_Plugins/Button_Review"));
	}

	[Fact]
	public void LockedModesSayTheyAreLocked()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		GameRun.Tap(MAIN + "Buttons_Mode/Button_Mode_Endless");
		Assert.Equal("Survival mode is lock", GameRun.Label("Message_Fly(Clone)/Label_Text"));
		Engine.RunSeconds(2f);
		GameRun.Tap(MAIN + "Buttons_Mode/Button_Mode_PK");
		Assert.Equal("PVP mode is lock", GameRun.Label("Message_Fly(Clone)/Label_Text"));
	}

	[Fact]
	public void PowerRegainsAPointOnItsTimerUpToTheCap()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// Power starts at 8. Four minutes bring nothing, and the fifth minute adds one point
		// (9/10). Ten more minutes end at POWER_MAX and go no higher.
		SystemManager.GetPlayerData().power = GameConst.POWER_MAX - 2;
		Engine.RunSeconds(4 * 60f);
		Assert.Equal(GameConst.POWER_MAX - 2, SystemManager.GetPlayerData().power);
		Engine.RunSeconds(60f);
		Assert.Equal("9/10", GameRun.Label(TOP + "Power/Label_Number"));
		Engine.RunSeconds(10 * 60f);
		Assert.Equal(GameConst.POWER_MAX, SystemManager.GetPlayerData().power);
	}

	[Fact]
	public void PowerIsBoughtFullWithGemsOnlyWhenThereAreEnough()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// Buying full power costs 50 gems (100 to 50) and jumps from 3 straight to 10.
		SystemManager.GetPlayerData().power = 3;
		// The timer's minute tick shows 3; the purchase shows its 10 at once, before the next tick.
		Engine.RunSeconds(60f);
		Assert.Equal("3/10", GameRun.Label(TOP + "Power/Label_Number"));
		GameRun.Tap(TOP + "Power/Button_Plus");
		GameRun.Tap("Message_BuyPower(Clone)/Button_Buy");
		Assert.Equal("10/10", GameRun.Label(TOP + "Power/Label_Number"));
		Assert.Equal("50", GameRun.Label(TOP + "Gem/Label_Number"));
		Assert.False(GameRun.IsShown("Message_BuyPower(Clone)"));

		SystemManager.GetPlayerData().power = 3;
		// With only 20 gems left the purchase is refused: power stays 3, gems stay 20, and the ask
		// message leads to the currency shop.
		SystemManager.MinusGem(30);
		GameRun.Tap(TOP + "Power/Button_Plus");
		GameRun.Tap("Message_BuyPower(Clone)/Button_Buy");
		Assert.Equal(3, SystemManager.GetPlayerData().power);
		Assert.Equal(20, SystemManager.GetGemCount());
		Assert.Equal("Diamondis not enough.Please recharge", GameRun.Label("Message_Ask(Clone)/Label_Large"));
		GameRun.Tap("Message_Ask(Clone)/Button_Accept");
		Assert.True(GameRun.IsShown("Popup_CurrencyShop(Clone)"));
	}

	[Fact]
	public void IsCurrencyEnoughTakesThePriceOnlyWhenThereIsEnough()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// 4000 of 5000 coins leaves 1000, and exactly 100 of 100 gems is enough. 1001 coins is
		// refused without a deduction, and the message appears one frame later.
		Assert.True(SystemManager.IsCurrencyEnough(4000, false));
		Assert.Equal(1000, SystemManager.GetCoinCount());
		Assert.True(SystemManager.IsCurrencyEnough(100, true));
		Assert.Equal(0, SystemManager.GetGemCount());
		Assert.False(SystemManager.IsCurrencyEnough(1001, false));
		Assert.Equal(1000, SystemManager.GetCoinCount());
		Engine.RunFrames(1);
		Assert.Equal("Moneyis not enough.Please recharge", GameRun.Label("Message_Ask(Clone)/Label_Large"));
	}

	[Fact]
	public void ANewDayMovesTheTimeLineOnAndOffersTheGift()
	{
		string dataPath = GameRun.NewDataPath();
		GameRun.StartToMainMenu(dataPath);
		// Taking the gift clears the notify icon. Moving the saved date back one day and saving
		// makes the next start on the same dataPath see a new day.
		GameRun.Tap("Popup_Gift(Clone)/Button_Get");
		Assert.False(GameRun.IsShown(TOP + "Button_Sign/NotifyIcon"));
		TimeLine timeLine = DataManager.GetTimeLine();
		DateTime yesterday = DateTime.Now.AddDays(-1);
		timeLine.TimeYear = yesterday.Year;
		timeLine.TimeMonth = yesterday.Month;
		timeLine.TimeDay = yesterday.Day;
		DataManager.GetInstance().Save();

		GameRun.StartToMainMenu(dataPath);
		timeLine = DataManager.GetTimeLine();
		Assert.True(timeLine.isNewDay);
		Assert.False(timeLine.isGotGift);
		// The restart marks a new day, with the gift not yet taken and day at 1; the gift popup
		// and notify icon come back.
		Assert.Equal(1, timeLine.day);
		// The grenade taken yesterday finished a mission; the new day's missions start over.
		Assert.False(MissionManager.GetMission(MissionType.GetGrenade).isFinish);
		Assert.True(GameRun.IsShown("Popup_Gift(Clone)/Button_Get"));
		Assert.True(GameRun.IsShown(TOP + "Button_Sign/NotifyIcon"));
	}
}
