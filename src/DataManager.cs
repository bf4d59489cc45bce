using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Keeps the game data beside the profile. On each start the time line moves on when the date
/// changed: a new day counts one more login day and opens the day's gift and missions again.
/// </summary>
public class DataManager : MonoBehaviour
{
	private const string FILE_NAME = "GameData.xml";

	public GameData gameData;

	private static DataManager instance;

	public static DataManager GetInstance()
	{
		return instance;
	}

	public static TimeLine GetTimeLine()
	{
		return instance.gameData.timeLine;
	}

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
		string path = GetFilePath();
		bool isFirst = DebugManager.IsResetData() || !File.Exists(path);
		if (isFirst)
		{
			gameData = new GameData();
		}
		else
		{
			using (FileStream stream = File.OpenRead(path))
			{
				gameData = (GameData)new XmlSerializer(typeof(GameData)).Deserialize(stream);
			}
		}
		UpdateTimeLine(isFirst, DateTime.Now);
		Save();
	}

	/// <summary>
	/// The first start is day 0; every later start on another date is the next login day.
	/// </summary>
	private void UpdateTimeLine(bool isFirst, DateTime now)
	{
		TimeLine timeLine = gameData.timeLine;
		timeLine.isNewDay = isFirst || timeLine.TimeYear != now.Year || timeLine.TimeMonth != now.Month || timeLine.TimeDay != now.Day;
		if (!timeLine.isNewDay)
		{
			return;
		}
		if (!isFirst)
		{
			timeLine.day++;
			timeLine.line = timeLine.day % GameConst.GIFT_DAY_COUNT;
			PlayerData playerData = SystemManager.GetPlayerData();
			playerData.pkWinCountInToday = 0;
			MissionManager.Refresh();
			SystemManager.UpdatePlayerData();
		}
		timeLine.isGotGift = false;
		timeLine.TimeYear = now.Year;
		timeLine.TimeMonth = now.Month;
		timeLine.TimeDay = now.Day;
	}

	public void Save()
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		using (FileStream stream = File.Create(GetFilePath()))
		{
			new XmlSerializer(typeof(GameData)).Serialize(stream, gameData);
		}
	}

	private static string GetFilePath()
	{
		return Path.Combine(Application.persistentDataPath, FILE_NAME);
	}
}
