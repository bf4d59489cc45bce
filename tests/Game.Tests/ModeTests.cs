using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 22, 25, 26 and the level side of 18 and 19: props in battle, sniper, boss, survival, PK, tank
// and target practice, each on its small test map under Assets/.
public class ModeTests
{
	private const string UI = "GameUIManager(Clone)/UI Root/";
	private const string HUD = UI + "Panel_Game/";
	private const string BUTTONS = HUD + "Buttons/";

	/// <summary>
	/// The map of the given index chosen and loaded as Play on Ready loads it, the tutorial done.
	/// </summary>
	private static void PlayMap(int index)
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		SystemManager.GetPlayerData().guideStep = 100;
		Map map = SystemManager.GetPlayerData().maps[index][(int)MapDifficulty.Normal];
		GameConst.currentDifficulty = MapDifficulty.Normal;
		GameConst.mapType = map.mapType;
		GameConst.currentMap = map;
		GameConst.levelID = map.index + 1;
		SystemManager.LoadScene(GameConst.mapData[map.index, 2], false);
		Engine.RunSeconds(1f);
	}

	private static int[] Damages()
	{
		return Engine.Find(UI + "Panel_Effects").GetComponentsInChildren<ItemDamage>()
			.Select(d => int.Parse(d.transform.FindChild("ParentLabel/Label_Damage").GetComponent<UILabel>().text)).ToArray();
	}

	private static float HP()
	{
		return Engine.Find(HUD + "Slider_HP").GetComponent<UISlider>().value;
	}

	[Fact]
	public void AGrenadeDamagesTheTwoEnemiesInItsBlastAndNotTheFarOne()
	{
		PlayMap(1);
		int grenades = PropManager.GetProp(PropType.Grenade).count = 1;
		GameRun.Tap(BUTTONS + "Button_Grenade");
		Assert.Equal(grenades - 1, PropManager.GetProp(PropType.Grenade).count);
		Assert.True(GameRun.IsShown("ParabolaLine(Clone)"));
		Assert.True(GameRun.IsShown(HUD + "Item_Grenade(Clone)"));
		Engine.RunSeconds(3.5f);
		Assert.True(GameRun.IsShown("Grenade(Clone)"));
		Engine.RunSeconds(1f);
		Assert.False(GameRun.IsShown("Grenade(Clone)"));
		Assert.False(GameRun.IsShown("ParabolaLine(Clone)"));
		Assert.Equal(2, Damages().Length);
		Assert.All(Damages(), d => Assert.InRange(d, 1400, 1600));
		Assert.Equal(3, Enemy.GetEnemies().Count);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AShotOilBarrelKillsTheEnemyBesideIt()
	{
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
		Engine.RunSeconds(5f);
		Assert.InRange(HP(), 0.01f, 0.99f);
		float hp = PlayerManager.GetInstance().GetHP();
		PropManager.GetProp(PropType.Blood).count = 1;
		GameRun.Tap(BUTTONS + "Button_Blood");
		Assert.Equal(hp + GameConst.playerHP / 2, PlayerManager.GetInstance().GetHP());
		Assert.Equal(0, PropManager.GetProp(PropType.Blood).count);

		Equipment grenade = PropManager.GetProp(PropType.Grenade);
		grenade.count = 0;
		SystemManager.AddGem(grenade.ingameBuyPrice - SystemManager.GetGemCount());
		GameRun.Tap(BUTTONS + "Button_Grenade");
		Assert.Equal(0, SystemManager.GetGemCount());
		Assert.True(PlayerManager.IsGrenadeInvoking());
		Engine.RunSeconds(5f);
		GameRun.Tap(BUTTONS + "Button_Grenade");
		Assert.False(PlayerManager.IsGrenadeInvoking());
		Assert.True(GameRun.IsShown(UI + "Panel_Effects/Message_Ask(Clone)"));
		Assert.Empty(Engine.Exceptions);
	}
}
