/*
 * Plays campaign map 1-1 through taps, held presses and drags, running the engine clock by seconds
 * or frame by frame. It then checks what the HUD, the effects layer, the finish panel and the
 * saved profile show. PlayLevel starts a fresh profile at a chosen guide step. ShootBodyThenHead
 * and WinLevel build on it in that order: first aimed shots, then fire held until the win panel's
 * button appears. The path constants nest, with HUD and WIN extending UI and FIRE extending HUD.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 20, 21, 23 and 24: campaign level 1-1 (the test level under Assets/: two waves of a
// private and a sniper), started as Play on Ready starts it.
public class LevelTests
{
	private const string UI = "GameUIManager(Clone)/UI Root/";
	private const string HUD = UI + "Panel_Game/";
	private const string FIRE = HUD + "Buttons/Button_Fire";
	private const string WIN = UI + "Panel_GameFinish/Win/";

	/// <summary>
	/// Map 1-1 chosen as the map panel chooses it, then loaded behind the loading panel as Play
	/// does. Below guide step 18 the player's HP never falls under 50.
	/// </summary>
	private static string PlayLevel(int guideStep = 100)
	{
		// Tests that hold fire through whole waves pass step 0. The cover and revival tests keep
		// the default 100, where enemy fire can kill the player.
		return GameRun.PlayLevel(0, guideStep);
	}

	/// <summary>
	/// Up from cover, the auto-aim on the nearest body, then one round into it and one into its
	/// head, aimed there by a drag.
	/// </summary>
	private static void ShootBodyThenHead()
	{
		Engine.RunSeconds(3f);
		// CriticleHit is set to 0 on the current gun before any shot, and the damage ranges
		// asserted later rely on it.
		GunHandler.GetInstance().GetCurrentGun().CriticleHit = 0;
		GameRun.Tap(FIRE);
		Engine.RunSeconds(1f);
		GameRun.Tap(FIRE);
		Engine.RunSeconds(0.5f);
		// From the screen's centre x of 640, the drag moves the aim 20 pixels up over 5 frames
		// (plus a frame to lift), shifting it from body to head before the last tap.
		Input.Drag(new Vector2(640, 300), new Vector2(640, 320), 5);
		GameRun.Tap(FIRE);
	}

	private static void WinLevel()
	{
		ShootBodyThenHead();
		UICamera.Press(Engine.Find(FIRE), true);
		// RunUntilShown gives up silently after 3000 frames, so the asserts that follow are what
		// fail if the win never comes.
		GameRun.RunUntilShown(WIN + "Button_Any");
	}

	[Fact]
	public void AWaveSpawnsAndTheNextFollowsWhenItDies()
	{
		PlayLevel(0);
		Assert.Equal("01", Application.loadedLevelName);
		Assert.Equal("25/25", GameRun.Label(HUD + "Label_BulletCount"));
		Assert.Equal("Wave 1/2", GameRun.Label(HUD + "Label_Wave"));
		// Right after loading, wave 1 lists one enemy of type 0, then one of type 1.
		Assert.Equal(new[] { 0, 1 }, Enemy.GetEnemies().Select(e => e.enemyType));
		Engine.RunSeconds(3f);
		Assert.Equal("00:03", GameRun.Label(HUD + "Label_Time"));
		// After three seconds every enemy stands at z 20.
		Assert.All(Enemy.GetEnemies(), e => Assert.Equal(20f, e.transform.position.z));
		UICamera.Press(Engine.Find(FIRE), true);
		// Ends at the second kill StatisticsManager counts, by which time GetEnemies holds the two
		// enemies of wave 2.
		while (StatisticsManager.GetEnemyCount() < 2)
		{
			Engine.RunFrames(1);
		}
		Assert.Equal("Wave 2/2", GameRun.Label(HUD + "Label_Wave"));
		Assert.Equal("2", GameRun.Label(HUD + "Item_KillCount(Clone)/Label_Count"));
		Assert.Equal(2, Enemy.GetEnemies().Count);
		Assert.Equal(2, StatisticsManager.GetEnemyCount());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AHeadShotDoesThreeTimesTheBodyShotsDamage()
	{
		PlayLevel();
		ShootBodyThenHead();
		int[] damages = GameRun.Damages();
		// Damage numbers come in effects-layer order, body first. The 290 to 309 head range is
		// three times the 90 to 109 body range, give or take the same spread.
		Assert.InRange(damages[0], 90, 109);
		Assert.InRange(damages[1], 290, 309);
		// Two rounds spent: 25 down to 23.
		Assert.Equal("23/25", GameRun.Label(HUD + "Label_BulletCount"));
		Assert.Equal(new[] { "Hit_Shot", "Hit_Headshot" }, Engine.Find(UI + "Panel_Effects").GetComponentsInChildren<ItemHit>()
			.Select(h => h.transform.FindChild("Sprite_Text").GetComponent<UISprite>().spriteName));
	}

	[Fact]
	public void CoverStopsTheShotsAtTheCrouchedPlayerAndNotAtTheStandingOne()
	{
		PlayLevel();
		Engine.RunSeconds(8f);
		// Eight seconds into the level HP is still full. After the Squat tap, six more seconds
		// bring it strictly between 0.01 and 0.99, with a hit view shown.
		Assert.Equal(1f, GameRun.HP());
		GameRun.Tap(HUD + "Buttons/Button_Squat");
		Engine.RunSeconds(6f);
		Assert.InRange(GameRun.HP(), 0.01f, 0.99f);
		Assert.True(GameRun.IsShown(UI + "Panel_Effects/ItemHiView(Clone)"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ThePlayerRevivesForGemsBoughtInTheShopAndThenLosesWithoutRewards()
	{
		PlayLevel();
		// With no firing, enemies bring the player down until the revival offer appears and pauses
		// the game.
		GameRun.Tap(HUD + "Buttons/Button_Squat");
		const string REVIVAL = UI + "Panel_Effects/Message_Revival(Clone)/";
		const string SHOP = "Popup_CurrencyShop(Clone)/";
		GameRun.RunUntilShown(REVIVAL + "Button_Accept");
		Assert.Equal(0f, Time.timeScale);
		int coins = SystemManager.GetCoinCount();
		// Gems are forced to 10 whatever the balance was. Accept then opens the currency shop,
		// whose item 03 brings the total to 110, as the check against 110 - REVIVAL_PRICE shows.
		SystemManager.AddGem(10 - SystemManager.GetGemCount());
		GameRun.Tap(REVIVAL + "Button_Accept");
		GameRun.Tap(SHOP + "Items/03/Button_Buy");
		GameRun.Tap(SHOP + "BackGround/Button_Close");
		Engine.RunSeconds(2f);
		Assert.Equal(0f, Time.timeScale);
		// Closing the shop returns to the one revival message, with the game still paused.
		Assert.Single(Engine.Find(UI + "Panel_Effects").GetComponentsInChildren<MessageRevival>());
		GameRun.Tap(REVIVAL + "Button_Accept");
		Assert.Equal(110 - GameConst.REVIVAL_PRICE, SystemManager.GetGemCount());
		// Revival restores full HP, sets isInvincible and shows a countdown; HP is still 1 two
		// seconds later.
		Assert.Equal(1f, GameRun.HP());
		Assert.True(GameConst.isInvincible);
		Assert.True(GameRun.IsShown(UI + "Panel_Effects/Item_Revive_Countdown(Clone)"));
		Engine.RunSeconds(2f);
		Assert.Equal(1f, GameRun.HP());

		// At the second death, Cancel shows Lose with "Player death" and hides the timer. Coins
		// stay unchanged and the second map stays closed.
		GameRun.Tap(HUD + "Buttons/Button_Squat");
		GameRun.RunUntilShown(REVIVAL + "Button_Cancel");
		GameRun.Tap(REVIVAL + "Button_Cancel");
		Assert.Equal("Player death", GameRun.Label(UI + "Panel_GameFinish/Lose/Info_General/Label_Desc"));
		Assert.False(GameRun.IsShown(REVIVAL + "Button_Cancel"));
		Assert.False(GameRun.IsShown(HUD + "Label_Time"));
		Assert.Equal(coins, SystemManager.GetCoinCount());
		Assert.False(SystemManager.GetPlayerData().maps[1][0].isOpen);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AWinGivesStarsAndRewardsAndOpensTheNextMap()
	{
		string dataPath = PlayLevel(0);
		int coins = SystemManager.GetCoinCount(), gems = SystemManager.GetGemCount();
		// The reward is read before the win, from the GameConst.currentMap that LoadLevel set.
		MapReward reward = LevelRewardConst.GetLevelReward(GameConst.currentMap);
		// Enough survival waves for Falcon's unlock rule: the match end announces it.
		SystemManager.GetPlayerData().waveCountInEndless = 35;
		WinLevel();
		Assert.True(GameRun.IsShown("EndCamera(Clone)"));
		Engine.RunSeconds(2f);
		Assert.All(new[] { 0, 1, 2 }, i => Assert.True(GameRun.IsShown(WIN + "Effects/Star" + i)));
		// The coins shown and added equal the map reward plus StatisticsManager's coin count for
		// the level.
		int coin = reward.coin + StatisticsManager.GetCoinCount();
		Assert.Equal(coin.ToString(), GameRun.Label(WIN + "Reward/Label_Coin"));
		Assert.Equal(coins + coin, SystemManager.GetCoinCount());
		Assert.Equal(gems + reward.gem, SystemManager.GetGemCount());
		Assert.Equal("x" + reward.expCard.count, GameRun.Label(WIN + "Items/Item_Reward0/Label_Count"));
		Assert.Equal("x" + reward.gem, GameRun.Label(WIN + "Items/Item_Reward1/Label_Count"));
		// Three star effects on the win panel go with 3 stars saved on map 0 Normal.
		Assert.Equal(3, SystemManager.GetPlayerData().maps[0][0].starCount);

		GameRun.Tap(WIN + "Button_Any");
		Engine.RunSeconds(3f);
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.True(GameRun.IsShown("Panel_Map(Clone)/Buttons_Down/Button_Play"));
		Assert.Equal("Falcon", GameRun.Label("Message_Unlock(Clone)/Label_Name"));
		Assert.Equal(GameConst.TEXT_DIF_HARD + " 1-1 is open", GameRun.Label("Message_MapOpen(Clone)/Label_Text"));
		// Restarting from the same data folder shows the openings were saved: the second Normal
		// map and map 0 Hard.
		GameRun.StartToMainMenu(dataPath);
		Assert.True(SystemManager.GetPlayerData().maps[1][0].isOpen);
		Assert.True(SystemManager.GetPlayerData().maps[0][(int)MapDifficulty.Hard].isOpen);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheLevelGiftGivesTheCardChosenThenTheRestForGems()
	{
		PlayLevel(0);
		WinLevel();
		const string GIFT = UI + "Panel_Effects/Message_LevelGift(Clone)/";
		// The gift message follows the win; GetAll stays hidden until one card has been picked.
		GameRun.RunUntilShown(GIFT + "Items/Item_LevelGift3");
		Assert.False(GameRun.IsShown(GIFT + "Button_GetAll"));
		int coins = SystemManager.GetCoinCount(), gems = SystemManager.GetGemCount();
		GameRun.Tap(GIFT + "Items/Item_LevelGift3");
		// The seeded draw gives the coin card: 60 coins.
		Assert.Equal("Item_Coin", Engine.Find(GIFT + "Items/Item_LevelGift3/Sprite_Icon").GetComponent<UISprite>().spriteName);
		Assert.Equal("x60", GameRun.Label(GIFT + "Items/Item_LevelGift3/Label_Count"));
		Assert.Equal(coins + 60, SystemManager.GetCoinCount());
		// After the pick, the other cards are shown too, card 0 reading x2.
		Assert.Equal("x2", GameRun.Label(GIFT + "Items/Item_LevelGift0/Label_Count"));

		GameRun.Tap(GIFT + "Button_GetAll");
		GameRun.Tap(UI + "Panel_Effects/Message_LevelGiftGetAll(Clone)/Button_Accept");
		Assert.False(GameRun.IsShown(UI + "Panel_Effects/Message_LevelGiftGetAll(Clone)"));
		// GetAll costs 30 gems; its cards give 40 gems and bring the grenade count to 1, while
		// coins stay at the pick's +60.
		Assert.Equal(gems - 30 + 40, SystemManager.GetGemCount());
		Assert.Equal(coins + 60, SystemManager.GetCoinCount());
		Assert.Equal(1, PropManager.GetProp(PropType.Grenade).count);
		Assert.Empty(Engine.Exceptions);
	}
}
