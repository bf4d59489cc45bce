/*
 * Exercises the shop, the equipment selection and the level and quality upgrade panels from the
 * main menu. Each test uses a fresh profile in a new data directory, which starts with 5000 coins
 * and 100 gems. Several tests set profile fields directly through the managers (isGot, level, exp
 * cards, coins) to reach a state without playing. Two tests restart on the same dataPath to prove
 * that a choice is written to disk and read back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 8-11 and the unlock message of job 16, from the main menu as the start runs them.
public class ShopTests
{
	private const string MAIN = "Panel_Main(Clone)/Buttons_Menu/";
	private const string SHOP = "Panel_Shop(Clone)/";
	private const string LEVEL = "Panel_UpgradeLevel(Clone)/";
	private const string QUALITY = "Panel_UpgradeQuality(Clone)/";

	private static void OpenShopOn(string item)
	{
		GameRun.Tap(MAIN + "Button_Shop");
		GameRun.Tap(SHOP + "Items/" + item);
	}

	[Fact]
	public void BuyingTakesTheCurrencyOrAsksForMore()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// Gun14 needs 35 endless waves, so its colour-tagged unlock text is shown and the buy
		// button is hidden.
		OpenShopOn("Items_LightWeapon/Gun14_LieYing");
		Assert.StartsWith("[576572]Destroy 35 wave", GameRun.Label(SHOP + "Infos/Label_UnlockCondition"));
		Assert.False(GameRun.IsShown(SHOP + "Infos/Button_Buy"));

		GameRun.Tap(SHOP + "Items/Items_LightWeapon/Gun1_AK47");
		// The AK47 costs 800 gems. The fresh 100 are short, so the weapon stays unowned and
		// Message_Ask offers the currency shop.
		Assert.Equal("[22edff]800", GameRun.Label(SHOP + "Infos/Button_Buy/Label_Price"));
		GameRun.Tap(SHOP + "Infos/Button_Buy");
		Assert.False(EquipmentManager.GetWeapon(1).isGot);
		Assert.Equal("Diamondis not enough.Please recharge", GameRun.Label("Message_Ask(Clone)/Label_Large"));
		GameRun.Tap("Message_Ask(Clone)/Button_Accept");
		Assert.True(GameRun.IsShown("Popup_CurrencyShop(Clone)"));
		GameRun.Tap("Popup_CurrencyShop(Clone)/BackGround/Button_Close");

		// 100 + 1000 = 1100 gems, minus the 800 price, leaves 300. The hint shows the weapon's
		// icon, and the item is marked as got with its buy button gone.
		SystemManager.AddGem(1000);
		GameRun.Tap(SHOP + "Infos/Button_Buy");
		Assert.True(EquipmentManager.GetWeapon(1).isGot);
		Assert.Equal("300", GameRun.Label("Panel_Top/Gem/Label_Number"));
		Assert.Equal("Equipment_Gun1_AK47", Engine.Find("Message_Hint(Clone)/Items/Item_Reward(Clone)/Sprite_Icon").GetComponent<UISprite>().spriteName);
		Assert.True(GameRun.IsShown(SHOP + "Items/Items_LightWeapon/Gun1_AK47/Sprite_Got"));
		Assert.False(GameRun.IsShown(SHOP + "Infos/Button_Buy"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PopupEquipMakesABoughtWeaponTheMainOne()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// Setting isGot directly skips the purchase, so the equip button is available.
		EquipmentManager.GetWeapon(1).isGot = true;
		OpenShopOn("Items_LightWeapon/Gun1_AK47");
		GameRun.Tap(SHOP + "Infos/Button_Equip");
		GameRun.Tap("Popup_Equip(Clone)/Button_Main");
		Assert.False(GameRun.IsShown("Popup_Equip(Clone)"));
		// The popup's Main button sets mainWeaponIndex to 1 and moves the equipped mark from the
		// M4 to the AK47.
		Assert.Equal(1, SystemManager.GetPlayerData().mainWeaponIndex);
		Assert.True(GameRun.IsShown(SHOP + "Items/Items_LightWeapon/Gun1_AK47/Sprite_Equipped"));
		Assert.False(GameRun.IsShown(SHOP + "Items/Items_LightWeapon/Gun0_M4/Sprite_Equipped"));
	}

	[Fact]
	public void AnotherOwnedWeaponChosenAsMainSurvivesARestart()
	{
		string dataPath = GameRun.NewDataPath();
		GameRun.StartToMainMenu(dataPath);
		EquipmentManager.GetWeapon(1).isGot = true;
		GameRun.Tap(MAIN + "Button_Equipment");
		GameRun.Tap("Panel_Equipment(Clone)/Items/Item_MainWeapon");
		// The selection list holds only owned weapons, in index order: the starting M4, the AK47
		// marked as got, and the starting deputy Gun20.
		Assert.Equal(new[] { "Gun0_M4", "Gun1_AK47", "Gun20_YingYan" },
			Engine.Find("Panel_SelectEquipment(Clone)/Items").transform.Cast<Transform>().Select(t => t.gameObject.name));
		GameRun.Tap("Panel_SelectEquipment(Clone)/Items/Gun1_AK47");
		Assert.Equal("AK47", GameRun.Label("Panel_Equipment(Clone)/Items/Item_MainWeapon/Label_Name"));

		// Restarting on the same dataPath reloads the saved profile, so AK47 is still main and the
		// deputy stays Eagle eye.
		GameRun.StartToMainMenu(dataPath);
		GameRun.Tap(MAIN + "Button_Equipment");
		Assert.Equal("AK47", GameRun.Label("Panel_Equipment(Clone)/Items/Item_MainWeapon/Label_Name"));
		Assert.Equal("Eagle eye", GameRun.Label("Panel_Equipment(Clone)/Items/Item_DeputyWeapon/Label_Name"));
	}

	[Fact]
	public void ExpCardsRaiseTheLevelUpToTheQualityCap()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// Level 18 with five large cards. One card costs 500 coins, and Quick fills all five for
		// +25000, 5000 each.
		EquipmentManager.GetMainWeapon().level = 18;
		EquipmentManager.AddExpCard(ExpCardType.Large, 5);
		OpenShopOn("Items_LightWeapon/Gun0_M4");
		GameRun.Tap(SHOP + "Infos/Button_Upgrade");
		GameRun.Tap(LEVEL + "Items/Item_Upgrade0");
		Assert.NotNull(UIManager.GetExpCard());
		GameRun.Tap("Panel_ExpCards(Clone)/Items/Items/Item_ExpCard(Clone)");
		GameRun.Tap("Panel_ExpCards(Clone)/Buttons/Button_Accept");
		Assert.Equal("EXP card (l)", GameRun.Label(LEVEL + "Items/Item_Upgrade0/Label_Text"));
		Assert.Equal("500", GameRun.Label(LEVEL + "Buttons/Icon_Coin/Label_Coin"));
		GameRun.Tap(LEVEL + "Buttons/Button_Quick");
		Assert.Equal("+25000", GameRun.Label(LEVEL + "Info/Label_AddExp"));

		GameRun.Tap(LEVEL + "Buttons/Button_Upgrade");
		// 25000 exp from level 18 reaches 20; White stops at 19 and drops the rest.
		Assert.Equal(19, EquipmentManager.GetMainWeapon().level);
		Assert.Equal(0, EquipmentManager.GetMainWeapon().exp);
		Assert.Equal("20", GameRun.Label(LEVEL + "Info/Label_Level"));
		// Spending five cards at 500 each takes 2500 from the starting 5000, and no cards are
		// left. After two seconds the quality panel's upgrade button is shown, since the weapon is
		// at its cap.
		Assert.Equal(2500, SystemManager.GetCoinCount());
		Assert.Empty(SystemManager.GetPlayerData().expCards);
		Engine.RunSeconds(2f);
		Assert.True(GameRun.IsShown(QUALITY + "Buttons/Button_Upgrade"));
	}

	[Fact]
	public void ACardChosenBeforeARestartIsSpentByTheUpgradeAfterIt()
	{
		string dataPath = GameRun.NewDataPath();
		GameRun.StartToMainMenu(dataPath);
		// Two large cards are added and one is chosen in the card panel without pressing Accept.
		EquipmentManager.AddExpCard(ExpCardType.Large, 2);
		GameRun.Tap(MAIN + "Button_Upgrade");
		GameRun.Tap(LEVEL + "Items/Item_Upgrade0");
		GameRun.Tap("Panel_ExpCards(Clone)/Items/Items/Item_ExpCard(Clone)");
		// The next change of the profile saves the choice with it.
		SystemManager.UpdatePlayerData();

		GameRun.StartToMainMenu(dataPath);
		GameRun.Tap(MAIN + "Button_Upgrade");
		Assert.Equal("EXP card (l)", GameRun.Label(LEVEL + "Items/Item_Upgrade0/Label_Text"));
		GameRun.Tap(LEVEL + "Buttons/Button_Upgrade");
		// After the restart the saved choice is still in the slot. The upgrade spends it for 500
		// coins (5000 to 4500), leaves one card, and resets the slot to "+".
		Assert.Equal(4500, SystemManager.GetCoinCount());
		Assert.Single(SystemManager.GetPlayerData().expCards);
		Assert.Equal("+", GameRun.Label(LEVEL + "Items/Item_Upgrade0/Label_Text"));
	}

	[Fact]
	public void QualityRisesAtTheCapOnlyWithTheParts()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// Level 19 is the White cap, and the extra 10000 coins make 15000. The quality step costs
		// 10000, and the red 0/1 shows a missing part.
		EquipmentManager.GetMainWeapon().level = 19;
		SystemManager.AddCoin(10000);
		OpenShopOn("Items_LightWeapon/Gun0_M4");
		GameRun.Tap(SHOP + "Infos/Button_Upgrade");
		Assert.Equal("10000", GameRun.Label(QUALITY + "Buttons/Icon_Coin/Label_Coin"));
		Assert.Equal("[f55640]0[-]/1", GameRun.Label(QUALITY + "Items/Item_UpgradeQuality0/Label_Count"));
		// Without the parts nothing is taken: quality stays 0, coins stay 15000 and the quality
		// panel remains.
		GameRun.Tap(QUALITY + "Buttons/Button_Upgrade");
		Engine.RunSeconds(2f);
		Assert.Equal(0, EquipmentManager.GetMainWeapon().quality);
		Assert.Equal(15000, SystemManager.GetCoinCount());
		Assert.True(GameRun.IsShown(QUALITY + "Buttons/Button_Upgrade"));

		List<UpgradePart> parts = SystemManager.GetPlayerData().weaponParts.Where(p => p.quality == 0).ToList();
		// Giving each quality-0 weapon part a count of 1 lets the upgrade through. It raises
		// quality to Green, takes 10000 (15000 to 5000), uses up the parts, and after two seconds
		// returns to the level panel.
		parts.ForEach(p => p.count = 1);
		GameRun.Tap(QUALITY + "Buttons/Button_Upgrade");
		Assert.Equal((int)EquipmentQuality.Green, EquipmentManager.GetMainWeapon().quality);
		Assert.Equal(5000, SystemManager.GetCoinCount());
		Assert.All(parts, p => Assert.Equal(0, p.count));
		Engine.RunSeconds(2f);
		Assert.True(GameRun.IsShown(LEVEL + "Buttons/Button_Upgrade"));
	}

	[Fact]
	public void CheckEquipmentUnlockAnnouncesANewlyUnlockedWeapon()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// 35 waves meet Falcon's condition. CheckEquipmentUnlock marks it unlocked and got and
		// shows Message_Unlock, whose Go button opens the shop on Falcon.
		SystemManager.GetPlayerData().waveCountInEndless = 35;
		EquipmentManager.CheckEquipmentUnlock();
		Assert.Equal("Falcon", GameRun.Label("Message_Unlock(Clone)/Label_Name"));
		Equipment falcon = EquipmentManager.GetWeapon((int)WeaponType.Weapon14_LieYing);
		Assert.True(falcon.isUnlock && falcon.isGot);
		GameRun.Tap("Message_Unlock(Clone)/Button_Go");
		Assert.False(GameRun.IsShown("Message_Unlock(Clone)"));
		Assert.Equal("Falcon", GameRun.Label(SHOP + "Infos/Label_Name"));
	}
}
