using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game the way the start does: scenes loaded by the stand-in loop, taps on objects by
/// path, profile saved in a folder of the test's own.
/// </summary>
public static class GameRun
{
	private const string LEVEL_UI = "GameUIManager(Clone)/UI Root/";

	/// <summary>
	/// The project's Assets, and the test level beside the tests (GAME_ASSETS), as the host reads them.
	/// </summary>
	static GameRun()
	{
		string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../.."));
		Engine.AssetsPath = Path.Combine(root, "Assets");
		Environment.SetEnvironmentVariable("GAME_ASSETS", Path.Combine(root, "tests/Game.Tests/Assets"));
	}

	public static string NewDataPath()
	{
		string path = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		return path;
	}

	/// <summary>
	/// Starts the game from the Init scene with its profile in dataPath and taps the start screen.
	/// </summary>
	public static void StartToMainMenu(string dataPath)
	{
		Start(dataPath);
		Engine.RunSeconds(3f);
	}

	/// <summary>
	/// Starts the game from the Init scene and taps the start screen, leaving the loads running.
	/// </summary>
	public static void Start(string dataPath)
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
		Engine.Reset();
		MissionManager.onUpdateMission = null;
		GameConst.hasGotGift = false;
		GameConst.equipmentType = EquipmentType.LightWeapon;
		SystemManager.GetHints();
		Engine.LoadScene(GameConst.SCENE_NAME_INIT);
		Engine.RunFrames(2);
		Tap("Panel_Init/Buttons/Button_Any");
	}

	/// <summary>
	/// A new profile at the given guide step, then the Normal map at index loaded (LoadLevel).
	/// </summary>
	public static string PlayLevel(int index, int guideStep)
	{
		string dataPath = NewDataPath();
		StartToMainMenu(dataPath);
		SystemManager.GetPlayerData().guideStep = guideStep;
		LoadLevel(index);
		return dataPath;
	}

	/// <summary>
	/// The Normal map at index chosen as the map panel chooses it (of the given type, else its own),
	/// then loaded behind the loading panel as Play does.
	/// </summary>
	public static void LoadLevel(int index, MapType? mapType = null)
	{
		Map map = SystemManager.GetPlayerData().maps[index][(int)MapDifficulty.Normal];
		GameConst.currentDifficulty = MapDifficulty.Normal;
		GameConst.mapType = mapType ?? map.mapType;
		GameConst.currentMap = map;
		GameConst.levelID = map.index + 1;
		SystemManager.LoadScene(GameConst.mapData[map.index, 2], false);
		Engine.RunSeconds(1f);
	}

	public static void RunUntilShown(string path)
	{
		for (int i = 0; i < 3000 && !IsShown(path); i++)
		{
			Engine.RunFrames(1);
		}
	}

	/// <summary>
	/// The player's HP on the level's HUD, 0 to 1.
	/// </summary>
	public static float HP()
	{
		return Engine.Find(LEVEL_UI + "Panel_Game/Slider_HP").GetComponent<UISlider>().value;
	}

	/// <summary>
	/// The damage numbers on the level's effects layer.
	/// </summary>
	public static int[] Damages()
	{
		return Engine.Find(LEVEL_UI + "Panel_Effects").GetComponentsInChildren<ItemDamage>()
			.Select(d => int.Parse(d.transform.FindChild("ParentLabel/Label_Damage").GetComponent<UILabel>().text)).ToArray();
	}

	/// <summary>
	/// The game-server stand-in on a free port of this machine; url is its address.
	/// </summary>
	public static GameServer StartServer(out string url)
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		GameServer server = new GameServer();
		server.Start(port);
		url = "http://127.0.0.1:" + port + "/";
		return server;
	}

	/// <summary>
	/// A fresh profile at the main menu with both modes open, talking to the server at url, named as
	/// given.
	/// </summary>
	public static PlayerData StartOnline(string url, string name)
	{
		StartToMainMenu(NewDataPath());
		Engine.Find("Managers").GetComponent<DebugManager>().serverURL = url;
		PlayerData data = SystemManager.GetPlayerData();
		data.isEndlessModeUnlock = data.isPKModeUnlock = true;
		data.name = name;
		return data;
	}

	public static void Tap(string path)
	{
		GameObject target = Engine.Find(path);
		Assert.True(target != null, "no active object at " + path);
		UICamera.Tap(target);
		Engine.RunFrames(3);
	}

	public static string Label(string path)
	{
		return Engine.Find(path).GetComponent<UILabel>().text;
	}

	public static bool IsShown(string path)
	{
		return Engine.Find(path) != null;
	}
}
