/*
 * Plays whole levels on small test maps and checks battle results through HUD labels, damage
 * readings, enemy lists and statistics, moving time on with Engine.RunSeconds and RunFrames.
 * PlayMap starts a profile, or keeps the current one, marks the tutorial done and loads a level.
 * SniperShot and StartOnline build on it for the sniper and online tests. xUnit makes a new
 * instance for each test and disposes it afterwards, so a server started by StartOnline is stopped
 * at the end of that test. The wait lengths decide what each assertion sees, such as a grenade
 * still in flight at one check and gone a second later.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 22, 25, 26 and the level side of 18 and 19: props in battle, sniper, boss, survival, PK, tank
// and target practice, each on its small test map under Assets/.
public class ModeTests : System.IDisposable
{
	/// <summary>
	/// The prefixes nest: HUD lies under UI, BUTTONS under HUD, and FIRE under BUTTONS.
	/// </summary>
	private const string UI = "GameUIManager(Clone)/UI Root/";
	private const string HUD = UI + "Panel_Game/";
	private const string BUTTONS = HUD + "Buttons/";
	private const string FIRE = BUTTONS + "Button_Fire";
	private const string FINISH = UI + "Panel_GameFinish/";

	/// <summary>
	/// The map of the given index chosen and loaded as Play on Ready loads it, the tutorial done.
	/// </summary>
	private static void PlayMap(int index, bool isNewStart = true, MapType? mapType = null)
	{
		// With isNewStart false the current run is kept, so a caller can change equipment first,
		// as SniperShot does.
		if (isNewStart)
		{
			GameRun.StartToMainMenu(GameRun.NewDataPath());
		}
		// Set before loading, so the level starts with the tutorial marked done.
		SystemManager.GetPlayerData().guideStep = 100;
		GameRun.LoadLevel(index, mapType);
	}
	/// <summary>
	/// Sniper map 1-4 (a target ahead, a stranger aside) with a sniper rifle as the main weapon, up
	/// from cover and the scope on; one shot is then fired where the aim is.
	/// </summary>
	private static void SniperShot(float dragUp)
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		// The weapon choices are made before PlayMap(3, false) loads map 1-4 in the same run, so
		// the level starts with them.
		EquipmentManager.SetMainWeapon(20);
		GameConst.sniperLevelGunIndex = 0;
		PlayMap(3, false);
		Engine.RunSeconds(3f);
		Assert.Equal(2, Enemy.GetEnemies().Count);
		Assert.Equal("Wave 1/1", GameRun.Label(HUD + "Label_Wave"));
		// The first Fire tap comes up from cover; the scope is then turned on.
		GameRun.Tap(FIRE);
		GameRun.Tap(BUTTONS + "Button_Scope");
		Assert.True(GameConst.isShowScope);
		Engine.RunSeconds(1f);
		// The drag moves the aim up by dragUp pixels in five steps: 0 keeps it on the target, and
		// 150 takes it off.
		Input.Drag(new Vector2(640, 300), new Vector2(640, 300 + dragUp), 5);
		GameRun.Tap(FIRE);
	}

	/// <summary>
	/// The game-server stand-in on a free port, with the game at the main menu pointed at it, both
	/// online modes open and the player named Ann.
	/// </summary>
	private GameServer server;

	/// <summary>
	/// server is null unless StartOnline ran, so offline tests stop nothing.
	/// </summary>
	public void Dispose()
	{
		if (server != null)
		{
			server.Stop();
		}
	}

	private void StartOnline()
	{
		string url;
		// StartServer reports its address through the out parameter; StartOnline points the game
		// at it and returns the player data.
		server = GameRun.StartServer(out url);
		GameRun.StartOnline(url, "Ann").guideStep = 100;
	}
	[Fact]
	public void AGrenadeDamagesTheTwoEnemiesInItsBlastAndNotTheFarOne()
	{
		PlayMap(1);
		// The chained assignment sets the count to 1 and stores 1 in grenades, so one throw should
		// leave 0.
		int grenades = PropManager.GetProp(PropType.Grenade).count = 1;
		GameRun.Tap(BUTTONS + "Button_Grenade");
		Assert.Equal(grenades - 1, PropManager.GetProp(PropType.Grenade).count);
		Assert.True(GameRun.IsShown("ParabolaLine(Clone)"));
		Assert.True(GameRun.IsShown(HUD + "Item_Grenade(Clone)"));
		// 3.5 seconds in, the grenade is still in flight; a second later it has exploded and gone.
		Engine.RunSeconds(3.5f);
		Assert.True(GameRun.IsShown("Grenade(Clone)"));
		Engine.RunSeconds(1f);
		Assert.False(GameRun.IsShown("Grenade(Clone)"));
		Assert.False(GameRun.IsShown("ParabolaLine(Clone)"));
		// Exactly two damage readings between 1400 and 1600, with all three enemies still alive.
		Assert.Equal(2, GameRun.Damages().Length);
		Assert.All(GameRun.Damages(), d => Assert.InRange(d, 1400, 1600));
		Assert.Equal(3, Enemy.GetEnemies().Count);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AGrenadierThrowsItsGrenadeAtThePlayer()
	{
		// Map 1-5's grenadier: 15 damage times the map's multiple of 2.
		PlayMap(4);
		Engine.RunSeconds(2f);
		Assert.True(GameRun.IsShown("Grenade(Clone)"));
		Assert.Equal(1f, GameRun.HP());
		Engine.RunSeconds(1f);
		Assert.False(GameRun.IsShown("Grenade(Clone)"));
		// Health falls from full to 0.7 once the grenade lands.
		Assert.Equal(0.7f, GameRun.HP(), 3);
	}

	[Fact]
	public void AShotOilBarrelKillsTheEnemyBesideIt()
	{
		// Two Fire taps half a second apart; afterwards the barrel is gone and one kill is
		// counted, with no enemies left.
		PlayMap(2);
		Engine.RunSeconds(3f);
		GameRun.Tap(BUTTONS + "Button_Fire");
		Engine.RunSeconds(0.5f);
		GameRun.Tap(BUTTONS + "Button_Fire");
		Assert.False(GameRun.IsShown("OilBarrel"));
		Assert.Equal(1, StatisticsManager.GetEnemyCount());
		Assert.Empty(Enemy.GetEnemies());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheMedicalKitRestoresHPAndAPropIsBoughtForGemsWhenNoneAreLeft()
	{
		PlayMap(1);
		GameRun.Tap(BUTTONS + "Button_Squat");
		Engine.RunSeconds(5f);
		// Some health is lost but the player lives, so the kit's restore can be measured.
		Assert.InRange(GameRun.HP(), 0.01f, 0.99f);
		float hp = PlayerManager.GetInstance().GetHP();
		PropManager.GetProp(PropType.Blood).count = 1;
		GameRun.Tap(BUTTONS + "Button_Blood");
		// The kit adds half of GameConst.playerHP to the current health.
		Assert.Equal(hp + GameConst.playerHP / 2, PlayerManager.GetInstance().GetHP());
		Assert.Equal(0, PropManager.GetProp(PropType.Blood).count);

		Equipment grenade = PropManager.GetProp(PropType.Grenade);
		grenade.count = 0;
		// The gems are set to exactly the in-battle price (the added amount may be negative). With
		// no grenades left, a tap buys one and throws it, leaving 0 gems.
		SystemManager.AddGem(grenade.ingameBuyPrice - SystemManager.GetGemCount());
		GameRun.Tap(BUTTONS + "Button_Grenade");
		Assert.Equal(0, SystemManager.GetGemCount());
		Assert.True(PlayerManager.IsGrenadeInvoking());
		Engine.RunSeconds(5f);
		// With no grenades and no gems, the tap throws nothing and the in-battle purchase prompt
		// appears.
		GameRun.Tap(BUTTONS + "Button_Grenade");
		Assert.False(PlayerManager.IsGrenadeInvoking());
		Assert.True(GameRun.IsShown(UI + "Panel_Effects/Message_Ask(Clone)"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ASniperShotOnTheTargetShowsTheKillCamAndWins()
	{
		SniperShot(0);
		Engine.RunSeconds(1.5f);
		Assert.True(GameRun.IsShown("Bullets_Show(Clone)"));
		// Time is frozen during the kill cam and back to 1 once the win screen shows.
		Assert.Equal(0f, Time.timeScale);
		GameRun.RunUntilShown(FINISH + "Win/Button_Any");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Stranger", Enemy.GetEnemies().Single().showName);
		// Only the stranger is left, and the next map's first-difficulty entry has been opened.
		Assert.True(SystemManager.GetPlayerData().maps[4][0].isOpen);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AMissedSniperShotFailsWithTheTextAndTheLoseScreen()
	{
		SniperShot(150);
		Engine.RunSeconds(2.5f);
		Assert.False(GameRun.IsShown("Bullets_Show(Clone)"));
		Assert.Equal("Failed to destroy all targets", GameRun.Label(UI + "Panel_Effects/Message_Text(Clone)/Label_Text"));
		Assert.Equal("Failed to destroy all targets", GameRun.Label(FINISH + "Lose/Info_General/Label_Desc"));
		// Both enemies survive the miss.
		Assert.Equal(2, Enemy.GetEnemies().Count);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ABossMapWarnsOfTheBossAndEndsWhenItDies()
	{
		PlayMap(5);
		// One frame is enough for the boss warning, and it is gone three seconds later; holding
		// Fire then runs on until the win.
		Engine.RunFrames(1);
		Assert.True(GameRun.IsShown(UI + "Panel_Effects/Message_Boss_Warning(Clone)"));
		Engine.RunSeconds(3f);
		Assert.False(GameRun.IsShown(UI + "Panel_Effects/Message_Boss_Warning(Clone)"));
		UICamera.Press(Engine.Find(FIRE), true);
		GameRun.RunUntilShown(FINISH + "Win/Button_Any");
		Assert.Equal(1, StatisticsManager.GetEnemyCount());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SurvivalWavesLoopStrongerAndTheRunIsUploadedToTheRanks()
	{
		StartOnline();
		GameRun.Tap("Panel_Main(Clone)/Buttons_Mode/Button_Mode_Endless");
		GameRun.Tap("Panel_Rank(Clone)/Button_Play");
		GameRun.Tap("Panel_Ready(Clone)/Buttons/Button_Play");
		Engine.RunSeconds(1f);
		Assert.Equal("Endless", Application.loadedLevelName);
		List<float> damages = new List<float>();
		UICamera.Press(Engine.Find(FIRE), true);
		// Raising the gun's damage makes kills quick. The loop records the first enemy's gun
		// damage each time a new value appears, until three kills: 20, 26 and 32, a rise of 6 per
		// wave.
		GunHandler.GetInstance().GetCurrentGun().Damage = 10000;
		while (StatisticsManager.GetEnemyCount() < 3)
		{
			Enemy enemy = Enemy.GetEnemies().FirstOrDefault();
			if (enemy != null && !damages.Contains(enemy.Gun.Damage))
			{
				damages.Add(enemy.Gun.Damage);
			}
			Engine.RunFrames(1);
		}
		// Fire is released and two frames pass before the wave label is read.
		UICamera.Press(Engine.Find(FIRE), false);
		Engine.RunFrames(2);
		Assert.Equal(new float[] { 20, 26, 32 }, damages);
		Assert.Equal("Wave 4", GameRun.Label(HUD + "Label_Wave"));

		// Declining revival ends the run with three waves and three kills. After Confirm and three
		// seconds, the rank panel lists the uploaded run in row 01.
		GameRun.RunUntilShown(UI + "Panel_Effects/Message_Revival(Clone)/Button_Cancel");
		GameRun.Tap(UI + "Panel_Effects/Message_Revival(Clone)/Button_Cancel");
		Assert.Equal("3", GameRun.Label(FINISH + "Endless/Condition/Label_WaveCount"));
		Assert.Equal("3", GameRun.Label(FINISH + "Endless/Condition/Label_KillCount"));
		GameRun.Tap(FINISH + "Endless/Button_Confirm");
		Engine.RunSeconds(3f);
		GameRun.Tap("Panel_Main(Clone)/Buttons_Mode/Button_Mode_Endless");
		Assert.Equal("Ann", GameRun.Label("Panel_Rank(Clone)/Items/01/Label_Name"));
		Assert.Equal("3", GameRun.Label("Panel_Rank(Clone)/Items/01/Label_Wave"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void APKMatchAgainstTheServersOpponentIsWonUploadedAndCounted()
	{
		StartOnline();
		const string PK_RANK = "Panel_PK_Rank(Clone)/";
		// The first Fight runs under one name and the second under another; the opponent then
		// carries the first name.
		SystemManager.GetPlayerData().name = "Bob";
		GameRun.Tap("Panel_Main(Clone)/Buttons_Mode/Button_Mode_PK");
		GameRun.Tap("Panel_PK_Mode(Clone)/Buttons/Button_Mode_1V1/Button_Select");
		GameRun.Tap(PK_RANK + "Button_Fight");
		SystemManager.GetPlayerData().name = "Ann";
		GameRun.Tap(PK_RANK + "Button_Fight");
		Engine.RunSeconds(5f);
		Assert.Equal("PK", Application.loadedLevelName);
		Enemy opponent = Enemy.GetEnemies().Single();
		Assert.Equal("Bob", opponent.showName);
		// The enemy's hit rate comes from PKManager.GetHitRate.
		Assert.Equal(PKManager.GetHitRate(), EnemyManager.GetInstance().HitRate);
		Assert.InRange(GameRun.HP(), 0.01f, 0.99f);
		// The opponent opens with its PK grenades: two of three thrown by now.
		Assert.Equal(1, PKManager.enemyGrenadeCount);

		PlayerManager first = PlayerManager.GetInstance();
		// Damage of PK_HP is applied to the player, and playerCount drops to 1. After
		// PK_REVIVE_TIME plus a tenth of a second, a new PlayerManager instance exists at full
		// health.
		first.GetPlayer().playerBody.ApplyDamage(GameConst.PK_HP);
		Assert.Equal(1, PKManager.playerCount);
		Engine.RunSeconds(GameConst.PK_REVIVE_TIME + 0.1f);
		Assert.NotSame(first, PlayerManager.GetInstance());
		Assert.Equal(1f, GameRun.HP());

		// Raising the damage and holding Fire wins the match, which adds 20 points to a score of
		// 0.
		GunHandler.GetInstance().GetCurrentGun().Damage = 10000;
		UICamera.Press(Engine.Find(FIRE), true);
		GameRun.RunUntilShown(FINISH + "Win/Button_Any");
		Assert.Equal(0, PKManager.enemyCount);
		Assert.Equal("0[73c30f]+[-]20", GameRun.Label(FINISH + "Win/PK/Label_Score"));
		Assert.Equal(1, SystemManager.GetPlayerData().pkWinCountInToday);
		// Three frames let the rank update arrive: 20 points, 1 win, 0 losses.
		Engine.RunFrames(3);
		Assert.Equal(new[] { 20, 1, 0 }, new[] { GameConst.pkRank.point, GameConst.pkRank.win, GameConst.pkRank.lost });
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheTankLevelPlaysToItsEndMovingOnEachWave()
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		SystemManager.GetPlayerData().guideStep = 100;
		// GoModeOther opens the Ready panel for the tank mode; three frames let it fill in.
		UIManager.GoModeOther();
		Engine.RunFrames(3);
		Assert.Equal("Tank mode", GameRun.Label("Panel_Ready(Clone)/Info/Label_Name"));
		GameRun.Tap("Panel_Ready(Clone)/Buttons/Button_Play");
		Engine.RunSeconds(1f);
		Assert.Equal("Tank0", Application.loadedLevelName);
		UICamera.Press(Engine.Find(FIRE), true);
		GameRun.RunUntilShown(FINISH + "Win/Button_Any");
		Engine.RunSeconds(1f);
		// A second after the win the tank is headed for playerPoints[1] and stands at z 10, with
		// two kills counted.
		TankController tank = PlayerManager.GetInstance().GetTank();
		Assert.Same(EnemyManager.GetInstance().playerPoints[1], tank.GetDestination());
		Assert.Equal(10f, tank.transform.position.z);
		Assert.Equal(2, StatisticsManager.GetEnemyCount());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TargetPracticeCountsTheTargetsShotAndEndsAfterTheLastGroup()
	{
		PlayMap(7, true, MapType.Target);
		// Target practice starts with 999 of 999 bullets.
		Assert.Equal("999/999", GameRun.Label(HUD + "Label_BulletCount"));
		UICamera.Press(Engine.Find(FIRE), true);
		Engine.RunSeconds(1.5f);
		UICamera.Press(Engine.Find(FIRE), false);
		// Holding Fire for 1.5 seconds hits two targets, and a second later none is shown; the
		// finish panel then reports 2 coins.
		Assert.Equal(2, StatisticsManager.GetEnemyCount());
		Engine.RunSeconds(1f);
		Assert.False(GameRun.IsShown("TargetObject(Clone)"));
		GameRun.RunUntilShown(FINISH + "Target/Button_Any");
		Assert.Equal("2", GameRun.Label(FINISH + "Target/Reward/Label_Coin"));
		Assert.Empty(Engine.Exceptions);
	}
}
