/*
 * Plays the tutorial through the UI. Each test starts the game on a fresh or reloaded profile,
 * sometimes writing the guide step straight into the player data, then taps objects by hierarchy
 * path and runs the engine clock. It checks the step GuideManager reports, the pointer's text,
 * Time.timeScale and the equipped gun. The constants are path prefixes for the talk bubble, the
 * guide pointer's label, the level HUD's buttons and the bullet counter. Most flows end by
 * asserting that the engine recorded no exceptions.
 */
using UnityEngine;
using Xunit;

// Job 27: the tutorial from a new profile, its steps in level 1-1, and the try-weapon level 2-1
// (the test map "06" under Assets/: one private).
public class GuideTests
{
	private const string TALK = "Item_Talk(Clone)/";
	private const string POINT = "Panel_Guide(Clone)/Point/Label_Text";
	private const string HUD = "GameUIManager(Clone)/UI Root/Panel_Game/Buttons/";
	private const string BULLETS = "GameUIManager(Clone)/UI Root/Panel_Game/Label_BulletCount";

	/// <summary>
	/// Closes the gift popup and then the hint it leaves, waits two seconds for the talk bubble,
	/// checks its training prompt and taps it; callers then find the guide at step 2, pointing at
	/// Campaign.
	/// </summary>
	private static void CloseGiftAndTapTalk()
	{
		GameRun.Tap("Popup_Gift(Clone)/Button_Get");
		GameRun.Tap("Message_Hint(Clone)/Button_Close");
		Engine.RunSeconds(2f);
		Assert.Equal("Tap here to start the training", GameRun.Label(TALK + "Label_Text"));
		GameRun.Tap(TALK + "Button_Any");
		Engine.RunSeconds(1f);
	}

	/// <summary>
	/// Expected values carry the (Clone) suffix, because the gun GunHandler holds is an
	/// instantiated copy.
	/// </summary>
	private static string CurrentGun()
	{
		return GunHandler.GetInstance().GetCurrentGun().name;
	}

	[Fact]
	public void TheFirstStepsPointFromCampaignToReadysPlay()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// On a fresh profile the talk bubble stays hidden while the gift popup is still open.
		Assert.False(GameRun.IsShown(TALK));
		CloseGiftAndTapTalk();
		Assert.Equal(2, GuideManager.GetStep());
		Assert.Equal("Tap Campaign", GameRun.Label(POINT));
		// A tap on the overlay or on another button does not skip the step.
		GameRun.Tap("Panel_Guide(Clone)/Point");
		GameRun.Tap("Buttons_Plugins/Button_Review");
		Assert.Equal(2, GuideManager.GetStep());
		// Only the pointed-at Campaign button moves the step from 2 to 3, checked after a second
		// lets the map panel open.
		GameRun.Tap("Buttons_Mode/Button_Mode_General");
		Engine.RunSeconds(1f);
		Assert.Equal(3, GuideManager.GetStep());
		Assert.Equal("Tap Play", GameRun.Label(POINT));
		GameRun.Tap("Panel_Map(Clone)/Buttons_Down/Button_Play");
		Engine.RunSeconds(1f);
		// Play on the map panel opens Ready but leaves step 3 and the pointer up; only Ready's own
		// Play reaches step 4 and hides the pointer.
		Assert.Equal(3, GuideManager.GetStep());
		Assert.True(GameRun.IsShown(POINT));
		GameRun.Tap("Panel_Ready(Clone)/Buttons/Button_Play");
		Assert.Equal(4, GuideManager.GetStep());
		Assert.False(GameRun.IsShown(POINT));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AGuideRestartResumesAtTheSavedStep()
	{
		string dataPath = GameRun.NewDataPath();
		GameRun.StartToMainMenu(dataPath);
		CloseGiftAndTapTalk();
		// A second start on the same data folder reloads the saved profile, and the guide resumes
		// at step 2 without showing the talk bubble again.
		GameRun.StartToMainMenu(dataPath);
		Engine.RunSeconds(1f);
		Assert.Equal(2, GuideManager.GetStep());
		Assert.False(GameRun.IsShown(TALK));
		Assert.Equal("Tap Campaign", GameRun.Label(POINT));
	}

	[Fact]
	public void ARestartInsideTheFirstLevelReplaysItsStepsReloadAtFiveRoundsCoverAtTheSecondWave()
	{
		string dataPath = GameRun.NewDataPath();
		GameRun.StartToMainMenu(dataPath);
		// Step 7 is saved and the game restarted, yet the guide reports 4, so the first level's
		// steps are replayed from their start.
		SystemManager.GetPlayerData().guideStep = 7;
		SystemManager.UpdatePlayerData();
		GameRun.StartToMainMenu(dataPath);
		Assert.Equal(4, GuideManager.GetStep());
		GameRun.LoadLevel(0);
		Engine.RunSeconds(1f);
		Assert.Equal("Drag to aim at the enemy", GameRun.Label(TALK + "Label_Text"));
		// While the talk bubble is up, the game is paused with timeScale 0.
		Assert.Equal(0f, Time.timeScale);
		GameRun.Tap(TALK + "Button_Any");
		Engine.RunSeconds(1f);
		Assert.Equal("Tap Fire to shoot", GameRun.Label(POINT));
		GameRun.Tap(HUD + "Button_Fire");
		// One tap on Fire takes the guide from its aiming step straight to 7.
		Assert.Equal(7, GuideManager.GetStep());
		// Held fire: Reload waits for 5 rounds left.
		UICamera.Press(Engine.Find(HUD + "Button_Fire"), true);
		// Steps a single frame at a time so the pointer check runs on every frame while rounds are
		// spent from the starting 25/25.
		while (GameRun.Label(BULLETS) != "5/25")
		{
			Assert.False(GameRun.IsShown(POINT));
			Engine.RunFrames(1);
		}
		// Within two seconds of the counter reaching 5/25, the Reload pointer is up and the game
		// is paused again.
		Engine.RunSeconds(2f);
		Assert.Equal("Tap Reload to fill the gun", GameRun.Label(POINT));
		Assert.Equal(0f, Time.timeScale);
		GameRun.Tap(HUD + "Button_Reload");
		Assert.Equal(8, GuideManager.GetStep());
		Assert.False(GameRun.IsShown(POINT));
		// Reload moves the step to 8 and puts timeScale back to 1.
		Assert.Equal(1f, Time.timeScale);

		// Runs until GameConst.waveIndex reaches 2. The cover pointer is still absent half a
		// second into that wave and shown two seconds later.
		while (GameConst.waveIndex < 2)
		{
			Engine.RunFrames(1);
		}
		Engine.RunSeconds(0.5f);
		Assert.False(GameRun.IsShown(POINT));
		Engine.RunSeconds(2f);
		Assert.Equal("Tap Cover to hide from fire", GameRun.Label(POINT));
		Assert.Equal(0f, Time.timeScale);
		GameRun.Tap(HUD + "Button_Squat");
		// Cover jumps the step from 8 to 13 while the gun is still the M4.
		Assert.Equal(13, GuideManager.GetStep());
		Assert.Equal("Gun0_M4(Clone)", CurrentGun());
		// Tapping the TryWeapon overlay equips Gun4_SiShen and moves the step to 15.
		GameRun.Tap("Panel_Guide(Clone)/TryWeapon");
		Assert.Equal("Gun4_SiShen(Clone)", CurrentGun());
		Assert.Equal(15, GuideManager.GetStep());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AfterTheFirstLevelMapAndReadyLeadToTheSecondWithTheGuidesGuns()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// These values are set in memory only. With step 15, the second map opened and
		// lastMapID[0] at 1, the map panel's Play leads to level 02.
		SystemManager.GetPlayerData().guideStep = 15;
		SystemManager.GetPlayerData().maps[1][0].isOpen = true;
		SystemManager.GetPlayerData().lastMapID[0] = 1;
		GameRun.Tap("Popup_Gift(Clone)/Button_Close");
		GameRun.Tap("Buttons_Mode/Button_Mode_General");
		Engine.RunSeconds(1f);
		Assert.Equal("Tap Play", GameRun.Label(POINT));
		GameRun.Tap("Panel_Map(Clone)/Buttons_Down/Button_Play");
		Engine.RunSeconds(1f);
		// Map Play moves the step from 15 to 16 and Ready's Play to 18; the numbers skip.
		Assert.Equal(16, GuideManager.GetStep());
		Assert.Equal("Tap Play", GameRun.Label(POINT));
		GameRun.Tap("Panel_Ready(Clone)/Buttons/Button_Play");
		Assert.Equal(18, GuideManager.GetStep());
		Engine.RunSeconds(2f);
		Assert.Equal("02", Application.loadedLevelName);
		Assert.Equal("Tap Switch to change guns", GameRun.Label(POINT));
		// The second level starts with the guide's Gun4_SiShen, and Switch jumps the step to 29.
		Assert.Equal("Gun4_SiShen(Clone)", CurrentGun());
		GameRun.Tap(HUD + "Button_Switch");
		Assert.Equal(29, GuideManager.GetStep());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AfterTheLastStepTheGuideIsDoneAndOffersStart()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// With step 53, the talk bubble shown after Campaign ends the guide at 100 once tapped,
		// and the sale is switched on.
		SystemManager.GetPlayerData().guideStep = 53;
		GameRun.Tap("Popup_Gift(Clone)/Button_Close");
		GameRun.Tap("Buttons_Mode/Button_Mode_General");
		Engine.RunSeconds(2f);
		GameRun.Tap(TALK + "Button_Any");
		Assert.Equal(100, GuideManager.GetStep());
		Assert.True(SaleManager.IsShowSale());
		// After going back and opening Campaign again, neither the talk bubble nor the pointer
		// returns at step 100.
		GameRun.Tap("Panel_Top/Button_Back");
		GameRun.Tap("Buttons_Mode/Button_Mode_General");
		Engine.RunSeconds(2f);
		Assert.False(GameRun.IsShown(TALK) || GameRun.IsShown(POINT));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ATryLevelLendsItsWeaponAndThenOffersIt()
	{
		// Map index 6 at guide step 100 is a try level: Gun4_SiShen is equipped although the
		// weapon is not owned.
		GameRun.PlayLevel(6, 100);
		Equipment weapon = TryWeaponManager.GetWeapon();
		Assert.Equal("Gun4_SiShen(Clone)", CurrentGun());
		UICamera.Press(Engine.Find(HUD + "Button_Fire"), true);
		while (!GameRun.IsShown("Win/Button_Any"))
		{
			Engine.RunFrames(1);
		}
		Engine.RunSeconds(3f);
		Assert.False(weapon.isGot);
		// Winning still leaves the weapon unowned and tryWeaponStep at 1; only Buy on the sale
		// popup shown after Win sets isGot.
		Assert.Equal(1, SystemManager.GetPlayerData().tryWeaponStep);
		GameRun.Tap("Win/Button_Any");
		Engine.RunSeconds(3f);
		Assert.Equal("Sale_Weapon", Engine.Find("Sale_Guide_Try_Weapon(Clone)/Sprite_Title").GetComponent<UISprite>().spriteName);
		GameRun.Tap("Sale_Guide_Try_Weapon(Clone)/Button_Buy");
		Assert.True(weapon.isGot);
		Assert.False(GameRun.IsShown("Sale_Guide_Try_Weapon(Clone)"));
		Assert.Empty(Engine.Exceptions);
	}
}
