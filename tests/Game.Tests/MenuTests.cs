/*
 * Exercises main-menu features from a fresh profile: mission rewards, sale offers, the currency
 * shop, the sign-in gift and settings. Each test taps hierarchy paths and reads labels or
 * SystemManager counts. A new profile starts with 5000 coins and 100 gems, and the asserted totals
 * build on those. Tests that restart on the same data path check what was saved.
 * BackToMainUntilAnOffer repeats returns to the main menu so that an offer shown on return has
 * chances to appear.
 */
using UnityEngine;
using Xunit;

// Jobs 4, 5 and 12-14 from the main menu: missions, offers, currency shop, sign-in and settings.
public class MenuTests
{
	private const string TOP = "UI Root/Panel_Top/";
	private const string MAIN = "Panel_Main(Clone)/";
	private const string GIFT = "Popup_Gift(Clone)/";
	private const string MISSIONS = "Panel_Mission(Clone)/Main/Items_Today/Items/";
	private const string SHOP = "Popup_CurrencyShop(Clone)/";
	private const string SALE = "Sale_Info(Clone)/";
	private const string SET = "Panel_Set(Clone)/";
	/// <summary>
	/// Count label of the first reward in the reward hint popup, used to check what a grant
	/// reported.
	/// </summary>
	private const string HINT = "Message_Hint(Clone)/Items/Item_Reward(Clone)/Label_Count";

	[Fact]
	public void AFinishedMissionIsClaimedOnceAndSaved()
	{
		string dataPath = GameRun.NewDataPath();
		GameRun.StartToMainMenu(dataPath);
		// The first sign-in gift is a grenade, which finishes the first stage of "Give me more".
		GameRun.Tap(GIFT + "Button_Get");
		GameRun.Tap("Message_Hint(Clone)/Button_Close");
		// The badge on the mission button marks a claimable mission.
		Assert.True(GameRun.IsShown(MAIN + "Buttons_Menu/Button_Mission/Warn_Mission"));
		GameRun.Tap(MAIN + "Buttons_Menu/Button_Mission");
		Assert.Equal("1/1", GameRun.Label(MISSIONS + "05/Label_Progress"));
		Assert.Equal("100", GameRun.Label(MISSIONS + "05/Rewards/00/Label_Count"));
		// Claiming raises coins from 5000 to 5100 and gems from 100 to 102.
		GameRun.Tap(MISSIONS + "05/Button_Get");
		Assert.Equal(5100, SystemManager.GetCoinCount());
		Assert.Equal(102, SystemManager.GetGemCount());
		Assert.Equal("x100", GameRun.Label(HINT));
		// The next stage starts at 0/3 and can only be gone after.
		Assert.Equal("0/3", GameRun.Label(MISSIONS + "05/Label_Progress"));
		Assert.False(GameRun.IsShown(MISSIONS + "05/Button_Get"));
		Assert.True(GameRun.IsShown(MISSIONS + "05/Button_Go"));
		// Once nothing is claimable, the badge is gone on return to the main menu.
		GameRun.Tap(TOP + "Button_Back");
		Assert.False(GameRun.IsShown(MAIN + "Buttons_Menu/Button_Mission/Warn_Mission"));

		// Restarting on the same data path reloads saved data: the coin total and the mission's
		// step 1 show the claim was stored.
		GameRun.StartToMainMenu(dataPath);
		Assert.Equal(5100, SystemManager.GetCoinCount());
		Assert.Equal(1, MissionManager.GetMission(MissionType.GetGrenade).step);
	}

	[Fact]
	public void GoOnAnUnfinishedMissionLeadsToItsMode()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		GameRun.Tap(MAIN + "Buttons_Menu/Button_Mission");
		// Go on mission 01 reports the locked survival mode instead of entering it; Go on mission
		// 04 opens the currency shop.
		GameRun.Tap(MISSIONS + "01/Button_Go");
		Assert.Equal("Survival mode is lock", GameRun.Label("Message_Fly(Clone)/Label_Text"));
		GameRun.Tap(MISSIONS + "04/Button_Go");
		Assert.True(GameRun.IsShown(SHOP + "Items/03/Button_Buy"));
	}

	[Fact]
	public void AnOfferIsGrantedAtOnceAndTheFirstPurchaseOfferedUntilBought()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// The currency offer is granted without a price check: 5000 plus 20000 gives 25000 coins
		// and 100 plus 200 gives 300 gems, and Buy disappears.
		GameRun.Tap(MAIN + "Buttons_Gift/Buttons_Gift/Button_Currency");
		Assert.Equal("Money x20000\nDiamond x200", GameRun.Label(SALE + "Label_Info"));
		GameRun.Tap(SALE + "Button_Buy");
		Assert.False(GameRun.IsShown(SALE + "Button_Buy"));
		Assert.Equal("25000", GameRun.Label(TOP + "Coin/Label_Number"));
		Assert.Equal("300", GameRun.Label(TOP + "Gem/Label_Number"));
		Assert.Equal("x20000", GameRun.Label(HINT));

		// After the tutorial, coming back to the main menu may offer the first purchase.
		SystemManager.GetPlayerData().guideStep = 100;
		Assert.True(BackToMainUntilAnOffer());
		Assert.Equal("Sale_First", Engine.Find(SALE + "Sprite_Title").GetComponent<UISprite>().spriteName);
		GameRun.Tap(SALE + "Button_Buy");
		// Once isBuySaleFirst is set, ten returns bring no offer.
		Assert.True(SystemManager.GetPlayerData().isBuySaleFirst);
		Assert.False(BackToMainUntilAnOffer());
	}

	[Fact]
	public void TheWeaponOfferOfATryLevelStaysOnTheMainMenuUntilBought()
	{
		string dataPath = GameRun.NewDataPath();
		GameRun.StartToMainMenu(dataPath);
		Assert.False(GameRun.IsShown(MAIN + "Buttons_Gift/Buttons_Gift/Button_Weapon"));
		// What the try level's finish calls; its offer is closed unbought.
		TryWeaponManager.StepDone();
		GameRun.Tap("Sale_Guide_Try_Weapon(Clone)/Button_Close");
		// An offer closed unbought leaves the weapon button on the main menu.
		Assert.True(GameRun.IsShown(MAIN + "Buttons_Gift/Buttons_Gift/Button_Weapon"));

		// After a restart on the same path the button is still there, so the pending offer was
		// saved; buying grants the weapon and removes the button.
		GameRun.StartToMainMenu(dataPath);
		GameRun.Tap(MAIN + "Buttons_Gift/Buttons_Gift/Button_Weapon");
		Assert.Equal("Sale_Weapon", Engine.Find(SALE + "Sprite_Title").GetComponent<UISprite>().spriteName);
		GameRun.Tap(SALE + "Button_Buy");
		Assert.True(TryWeaponManager.GetWeapon().isGot);
		Assert.False(GameRun.IsShown(MAIN + "Buttons_Gift/Buttons_Gift/Button_Weapon"));
	}

	/// <summary>
	/// Makes up to ten round trips through settings and back, and stops as soon as an offer's Buy
	/// button shows. False means none of the ten returns brought one.
	/// </summary>
	private static bool BackToMainUntilAnOffer()
	{
		for (int i = 0; i < 10 && !GameRun.IsShown(SALE + "Button_Buy"); i++)
		{
			GameRun.Tap(TOP + "Button_Set");
			GameRun.Tap(TOP + "Button_Back");
		}
		return GameRun.IsShown(SALE + "Button_Buy");
	}

	[Fact]
	public void CoinPacksCostGemsAndGemPacksAreGranted()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		GameRun.Tap(TOP + "Coin/Button_Plus");
		// 10000 coins for 200 gems, with 100.
		GameRun.Tap(SHOP + "Items/00/Button_Buy");
		// The refused purchase leaves both totals at their starting 5000 coins and 100 gems.
		Assert.Equal(5000, SystemManager.GetCoinCount());
		Assert.Equal(100, SystemManager.GetGemCount());
		Assert.Equal("Diamondis not enough.Please recharge", GameRun.Label("Message_Ask(Clone)/Label_Large"));
		GameRun.Tap("Message_Ask(Clone)/Button_Cancel");
		// Pack 03 grants gems directly: 100 becomes 200, enough for pack 00.
		GameRun.Tap(SHOP + "Items/03/Button_Buy");
		Assert.Equal(200, SystemManager.GetGemCount());
		GameRun.Tap("Message_Hint(Clone)/Button_Close");
		// Now pack 00 succeeds: gems drop from 200 to 0 and coins rise from 5000 to 15000, shown
		// on the top bar after the shop closes.
		GameRun.Tap(SHOP + "Items/00/Button_Buy");
		Assert.Equal(0, SystemManager.GetGemCount());
		Assert.Equal("x10000", GameRun.Label(HINT));
		GameRun.Tap(SHOP + "BackGround/Button_Close");
		Assert.False(GameRun.IsShown(SHOP + "Items"));
		Assert.Equal("15000", GameRun.Label(TOP + "Coin/Label_Number"));
	}

	[Fact]
	public void TheSignInGiftIsTakenOnceAndBoxesOpenOnTheirDay()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// Only the first day's slot is marked on a new profile.
		Assert.True(GameRun.IsShown(GIFT + "Items/00/Sprite_Selected"));
		Assert.False(GameRun.IsShown(GIFT + "Items/01/Sprite_Selected"));
		GameRun.Tap(GIFT + "Button_Get");
		Assert.Equal(1, EquipmentManager.GetProp(PropType.Grenade).count);
		// Reopening the sign-in panel shows no Get button, so the gift is taken once.
		GameRun.Tap(TOP + "Button_Sign");
		Assert.False(GameRun.IsShown(GIFT + "Button_Get"));

		// The first box (the day-3 weapon) stays shut before its day.
		Equipment weapon = EquipmentManager.GetWeapon((int)WeaponType.Weapon3_M4Gold);
		GameRun.Tap(GIFT + "Boxes/Item_Box(Clone)/Button_Select");
		Assert.False(weapon.isGot);
		// Moving the time line to day 2 lets the same tap open the box, grant the weapon and
		// switch its icon to the open sprite.
		DataManager.GetTimeLine().day = 2;
		GameRun.Tap(GIFT + "Boxes/Item_Box(Clone)/Button_Select");
		Assert.True(weapon.isGot);
		Assert.Equal("Box_Open", Engine.Find(GIFT + "Boxes/Item_Box(Clone)/Sprite_Icon").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void SettingsAreKeptAcrossARestartAndAboutAndHelpClose()
	{
		string dataPath = GameRun.NewDataPath();
		GameRun.StartToMainMenu(dataPath);
		GameRun.Tap(TOP + "Button_Set");
		GameRun.Tap(SET + "Toggle_Sound");
		// Two Plus taps bring sensitivity to the 0.7 that is read back after restart; muting sets
		// AudioListener.volume to 0 at once.
		GameRun.Tap(SET + "Sensitivity/Button_Plus");
		GameRun.Tap(SET + "Sensitivity/Button_Plus");
		Assert.Equal(0f, AudioListener.volume);
		GameRun.Tap(TOP + "Button_Back");
		Assert.False(GameRun.IsShown(SET + "Toggle_Sound"));

		// A restart on the same path restores both the volume and the sensitivity, and the
		// settings labels show them.
		GameRun.StartToMainMenu(dataPath);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0.7f, SystemManager.GetPlayerData().sensitivity, 3);
		GameRun.Tap(TOP + "Button_Set");
		Assert.Equal("OFF", GameRun.Label(SET + "Toggle_Sound/Label_Value"));
		Assert.Equal("0.7", GameRun.Label(SET + "Sensitivity/Label_Value"));

		// About and Help each show their text and close, leaving neither popup up.
		GameRun.Tap(TOP + "Button_About");
		Assert.Contains("1.72", GameRun.Label("Message_About(Clone)/Label_Text"));
		GameRun.Tap("Message_About(Clone)/Button_Close");
		GameRun.Tap(TOP + "Button_Help");
		Assert.Contains("aim", GameRun.Label("Message_Help(Clone)/Label_Text"));
		GameRun.Tap("Message_Help(Clone)/Button_Close");
		Assert.False(GameRun.IsShown("Message_About(Clone)") || GameRun.IsShown("Message_Help(Clone)"));
	}
}
