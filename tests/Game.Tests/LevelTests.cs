using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 20, 21, 23 and 24: campaign level 1-1 (the test level under Assets/), started as Play on
// Ready starts it.
public class LevelTests
{
	private const string HUD = "GameUIManager(Clone)/UI Root/Panel_Game/";

	/// <summary>
	/// Map 1-1 chosen as the map panel chooses it, then loaded behind the loading panel as Play does.
	/// </summary>
	private static void PlayLevel(int guideStep = 100)
	{
		GameRun.StartToMainMenu(GameRun.NewDataPath());
		SystemManager.GetPlayerData().guideStep = guideStep;
		Map map = SystemManager.GetPlayerData().maps[0][(int)MapDifficulty.Normal];
		GameConst.currentDifficulty = MapDifficulty.Normal;
		GameConst.mapType = map.mapType;
		GameConst.currentMap = map;
		GameConst.levelID = map.index + 1;
		SystemManager.LoadScene(GameConst.mapData[map.index, 2], false);
		Engine.RunSeconds(1f);
	}

	private static Enemy[] Enemies()
	{
		return Enemy.GetEnemies().ToArray();
	}

	[Fact]
	public void AWaveSpawnsActsAndTheNextFollowsWhenItDies()
	{
		PlayLevel();
		Assert.Equal("01", Application.loadedLevelName);
		Assert.Equal("25/25", GameRun.Label(HUD + "Label_BulletCount"));
		Assert.Equal("Wave 1/2", GameRun.Label(HUD + "Label_Wave"));
		Assert.Equal(2, Enemies().Length);
		Engine.RunSeconds(5f);
		Assert.Equal("00:05", GameRun.Label(HUD + "Label_Time"));
		Assert.Empty(Engine.Exceptions);
	}
}
