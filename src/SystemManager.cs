using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the player's profile: builds a new one from the GameConst tables on a first start, saves
/// it as XML in persistentDataPath and loads it on the next start; handles the currencies, hints,
/// maps and scene changes, and tells the panels when the profile changed.
/// </summary>
public class SystemManager : MonoBehaviour
{
	public delegate void OnUpdatePlayerData();

	public OnUpdatePlayerData onUpdatePlayerData;
	public OnUpdatePlayerData onUpdateEquipments;
	public OnUpdatePlayerData onUpdateMap;

	private const string FILE_NAME = "PlayerData.xml";
	private const int START_COIN = 5000;
	private const int START_GEM = 100;
	private const int MORE_CURRENCY = 999999;

	private static SystemManager instance;
	private static PlayerData playerData;
	private static List<Hint> hints = new List<Hint>();

	public static SystemManager GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
		LoadPlayerData();
		UpdateSound();
	}

	/// <summary>
	/// Once every manager has woken, the start screen may take its tap.
	/// </summary>
	void Start()
	{
		PanelInit panelInit = (PanelInit)FindObjectOfType(typeof(PanelInit));
		if (panelInit != null)
		{
			panelInit.Show();
		}
	}

	public static PlayerData GetPlayerData()
	{
		if (playerData == null)
		{
			LoadPlayerData();
		}
		return playerData;
	}

	private static string GetFilePath()
	{
		return Path.Combine(Application.persistentDataPath, FILE_NAME);
	}

	private static void LoadPlayerData()
	{
		string path = GetFilePath();
		if (!DebugManager.IsResetData() && File.Exists(path))
		{
			using (FileStream stream = File.OpenRead(path))
			{
				playerData = (PlayerData)new XmlSerializer(typeof(PlayerData)).Deserialize(stream);
			}
			// The chosen cards come back as copies; the owned cards marked chosen are the ones to spend.
			playerData.upgradeExpCards = playerData.expCards.FindAll(card => card.isSelect);
		}
		else
		{
			playerData = NewPlayerData();
			SavePlayerData();
		}
	}

	private static void SavePlayerData()
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		using (FileStream stream = File.Create(GetFilePath()))
		{
			new XmlSerializer(typeof(PlayerData)).Serialize(stream, playerData);
		}
	}

	/// <summary>
	/// A new profile: the weapons and armour rows marked as owned from the start, every prop, ready
	/// prop and part stack at zero, 35 maps in three difficulties with only the first Normal map
	/// open, today's missions and the login box gifts.
	/// </summary>
	private static PlayerData NewPlayerData()
	{
		playerData = new PlayerData();
		playerData.power = GameConst.POWER_MAX;
		playerData.guideStep = DebugManager.GetGuideIndex();
		playerData.sensitivity = 0.5f;
		playerData.soundValue = true;
		AddCoin(DebugManager.IsMoreCurrency() ? MORE_CURRENCY : START_COIN);
		AddGem(DebugManager.IsMoreCurrency() ? MORE_CURRENCY : START_GEM);
		for (int i = 0; i < GameConst.chapterData.Length; i++)
		{
			for (int j = 0; j < GameConst.chapterData[i].Length; j++)
			{
				int index = GameConst.chapterData[i][j];
				Map[] maps = new Map[GameConst.DIFFCULTY_COUNT];
				for (int k = 0; k < maps.Length; k++)
				{
					maps[k] = new Map(i, j, index, index, (MapDifficulty)k);
				}
				playerData.maps.Add(maps);
			}
		}
		for (int i = 0; i < GameConst.weaponData.GetLength(0); i++)
		{
			playerData.weapons.Add(EquipmentManager.NewWeapon(i, 0, 0, 0, GameConst.weaponData[i, 8] == "初始拥有", false, false));
		}
		for (int i = 0; i < GameConst.armorData.GetLength(0); i++)
		{
			playerData.armors.Add(EquipmentManager.NewArmor(i, 0, 0, 0, GameConst.armorData[i, 5] == "初始拥有", false, false));
		}
		// What unlocks without a condition is open, and counts as already announced.
		foreach (Equipment equipment in playerData.weapons.FindAll(EquipmentManager.IsUnlock))
		{
			equipment.isUnlock = equipment.isShowUnlock = true;
		}
		foreach (Equipment equipment in playerData.armors.FindAll(EquipmentManager.IsUnlock))
		{
			equipment.isUnlock = equipment.isShowUnlock = true;
		}
		playerData.deputyWeaponIndex = playerData.weapons.FindIndex(w => w.isGot && w.type == (int)EquipmentType.Sniper);
		for (int i = 0; i < GameConst.props.GetLength(0); i++)
		{
			playerData.props.Add(EquipmentManager.NewProp(i));
		}
		for (int i = 0; i < GameConst.buyPropData.GetLength(0); i++)
		{
			playerData.buyProps.Add(EquipmentManager.NewBuyProp(i));
		}
		for (int quality = 0; quality < GameConst.PART_COUNT; quality++)
		{
			for (int location = 0; location < GameConst.PART_COUNT; location++)
			{
				playerData.weaponParts.Add(EquipmentManager.NewPart(0, quality, location, 0));
				playerData.armorParts.Add(EquipmentManager.NewPart(1, quality, location, 0));
				playerData.bodyParts.Add(EquipmentManager.NewPart(2, quality, location, 0));
			}
		}
		if (DebugManager.MoreExpCards())
		{
			EquipmentManager.AddExpCard(ExpCardType.Large, 10);
		}
		MissionManager.Refresh();
		for (int i = 0; i < GameConst.boxGiftData.GetLength(0); i++)
		{
			Gift gift = new Gift();
			gift.type = GameTools.String2Int(GameConst.boxGiftData[i, 0]);
			gift.boxGiftDay = GameTools.String2Int(GameConst.boxGiftData[i, 1]);
			gift.count = 1;
			playerData.BoxGifts.Add(gift);
		}
		return playerData;
	}

	public static void UpdatePlayerData()
	{
		SavePlayerData();
		if (instance != null && instance.onUpdatePlayerData != null)
		{
			instance.onUpdatePlayerData();
		}
	}

	public static void UpdateEquipments()
	{
		UpdatePlayerData();
		if (instance != null && instance.onUpdateEquipments != null)
		{
			instance.onUpdateEquipments();
		}
	}

	public static void UpdateSale()
	{
		GetPlayerData().saleGeneralWeapons.RemoveAll(index => EquipmentManager.GetWeapon(index).isGot);
		UpdatePlayerData();
	}

	/// <summary>
	/// Sound on or off as the profile says (DebugManager's mute switch wins).
	/// </summary>
	public static void UpdateSound()
	{
		AudioListener.volume = DebugManager.GetSoundValue(GetPlayerData().soundValue);
	}

	public static void UpdateMapData()
	{
		UnlockModes(GameConst.currentMap);
		SavePlayerData();
	}

	/// <summary>
	/// A passed Normal boss opens a mode and says so once: the first chapter's boss opens Survival,
	/// the second chapter's PK.
	/// </summary>
	private static void UnlockModes(Map map)
	{
		if (map == null || !map.isPass || map.mapType != MapType.Boss || map.difficulty != MapDifficulty.Normal)
		{
			return;
		}
		if (map.chapter == 0 && !playerData.isEndlessModeUnlock)
		{
			playerData.isEndlessModeUnlock = true;
			UIManager.ShowMessageMapOpen(GameConst.TEXT_ENDLESS_MODE_UNLOCK);
		}
		else if (map.chapter == 1 && !playerData.isPKModeUnlock)
		{
			playerData.isPKModeUnlock = true;
			UIManager.ShowMessageMapOpen(GameConst.TEXT_PK_MODE_UNLOCK);
		}
	}

	public static void UpdateMapView()
	{
		if (instance != null && instance.onUpdateMap != null)
		{
			instance.onUpdateMap();
		}
	}

	#region Currency

	public static void AddCoin(int count)
	{
		GetPlayerData().coinSingle += count;
		playerData.coinDouble = playerData.coinSingle * 2;
	}

	public static void MinusCoin(int count)
	{
		AddCoin(-count);
	}

	public static int GetCoinCount()
	{
		return GetPlayerData().coinSingle;
	}

	public static void AddGem(int count)
	{
		GetPlayerData().gemSingle += count;
		playerData.gemDouble = playerData.gemSingle * 2;
	}

	public static void MinusGem(int count)
	{
		AddGem(-count);
	}

	public static int GetGemCount()
	{
		return GetPlayerData().gemSingle;
	}

	/// <summary>
	/// Takes the price when there is enough of the currency; otherwise offers the currency shop and
	/// takes nothing.
	/// </summary>
	public static bool IsCurrencyEnough(int price, bool isGem)
	{
		if ((isGem ? GetGemCount() : GetCoinCount()) >= price)
		{
			if (isGem)
			{
				MinusGem(price);
			}
			else
			{
				MinusCoin(price);
			}
			return true;
		}
		UIManager.ShowAsk((isGem ? GameConst.TEXT_GEM : GameConst.TEXT_COIN) + GameConst.TEXT_GO_CURRENCY_SHOP, string.Empty,
			GameConst.TEXT_ACCEPT, GameConst.TEXT_CANCEL, UIManager.ShowCurrencyShop, null);
		return false;
	}

	#endregion

	#region Hints

	/// <summary>
	/// Queues what the player got, for the next Message_Hint.
	/// </summary>
	public static void AddHint(HintType type, int count, int order = 0)
	{
		hints.Add(new Hint(type, count));
	}

	public static void AddHint(Equipment equipment, int order = 0)
	{
		hints.Add(new Hint(equipment));
	}

	/// <summary>
	/// Hands out the queued hints and empties the queue.
	/// </summary>
	public static List<Hint> GetHints()
	{
		List<Hint> result = hints;
		hints = new List<Hint>();
		return result;
	}

	#endregion

	#region Maps

	public static int GetMapsStarCount()
	{
		int count = 0;
		foreach (Map[] maps in GetPlayerData().maps)
		{
			foreach (Map map in maps)
			{
				count += map.starCount;
			}
		}
		return count;
	}

	public static bool IsMapAreaUnlock(int chapterIndex)
	{
		return DebugManager.IsOpenChapter() || GetMapsStarCount() >= GameConst.mapUnlockStarCount[chapterIndex];
	}

	public void SaveLastMapID(int mapIndex, MapDifficulty difficulty)
	{
		GetPlayerData().lastMapID[(int)difficulty] = mapIndex;
		SavePlayerData();
	}

	public static string GetMapDifficultyText(MapDifficulty difficulty)
	{
		switch (difficulty)
		{
		case MapDifficulty.Hard:
			return GameConst.TEXT_DIF_HARD;
		case MapDifficulty.Elite:
			return GameConst.TEXT_DIF_ELITE;
		default:
			return GameConst.TEXT_DIF_NORMAL;
		}
	}

	/// <summary>
	/// mapData columns 4 to 6 hold the firepower and 7 to 9 the armour wanted, one per difficulty.
	/// </summary>
	public static int GetWeaponTargetScoreInCurrentMap()
	{
		return GameTools.String2Int(GameConst.mapData[GameConst.currentMap.index, 4 + (int)GameConst.currentDifficulty]);
	}

	public static int GetArmorTargetScoreInCurrentMap()
	{
		return GameTools.String2Int(GameConst.mapData[GameConst.currentMap.index, 7 + (int)GameConst.currentDifficulty]);
	}

	#endregion

	public static bool IsEndlessModeUnlock()
	{
		return GetPlayerData().isEndlessModeUnlock || DebugManager.IsOpenOtherMode();
	}

	public static bool IsPKModeUnlock()
	{
		return GetPlayerData().isPKModeUnlock || DebugManager.IsOpenOtherMode();
	}

	/// <summary>
	/// The player's full HP is what the worn armour gives.
	/// </summary>
	public static float GetHP()
	{
		return EquipmentManager.GetMainArmor().addHp;
	}

	public static void BuyPowerCompleted()
	{
		GetPlayerData().power = GameConst.POWER_MAX;
		playerData.minute = 0;
	}

	/// <summary>
	/// Counts a PK win; the day's third win counts one more day toward the five-day unlock.
	/// </summary>
	public static void CheckPKWinCount()
	{
		GetPlayerData().pkWinCountInToday++;
		if (playerData.pkWinCountInToday == GameConst.WEAPON_UNLOCK_CONDITION_PK_WIN_COUNT)
		{
			playerData.pkWinCountIn5Days++;
		}
	}

	/// <summary>
	/// Grants a sign-in or box gift; its type is 0 coins, 1 gems, 2 grenades, 3 medical kits, 4
	/// air supports, 5 the login weapon, 6 the login armour, 7 exp cards.
	/// </summary>
	public static void GetGift(Gift gift, bool isSignIn)
	{
		switch (gift.type)
		{
		case 0:
			AddCoin(gift.count);
			AddHint(HintType.Coin, gift.count);
			break;
		case 1:
			AddGem(gift.count);
			AddHint(HintType.Gem, gift.count);
			break;
		case 2:
			PropManager.AddProp(PropType.Grenade, gift.count);
			AddHint(HintType.Grenade, gift.count);
			break;
		case 3:
			PropManager.AddProp(PropType.Blood, gift.count);
			AddHint(HintType.Blood, gift.count);
			break;
		case 4:
			PropManager.AddProp(PropType.Support, gift.count);
			AddHint(HintType.Support, gift.count);
			GetPlayerData().isGotSupportGift = true;
			break;
		case 5:
			Equipment weapon = EquipmentManager.GetWeapon((int)WeaponType.Weapon3_M4Gold);
			weapon.isGot = weapon.isUnlock = weapon.isShowUnlock = true;
			AddHint(weapon);
			GetPlayerData().isGotWeaponGift = true;
			break;
		case 6:
			Equipment armor = EquipmentManager.GetArmor((int)ArmorType.Armor1_JingYong);
			armor.isGot = armor.isUnlock = armor.isShowUnlock = true;
			AddHint(armor);
			GetPlayerData().isGotArmorGift = true;
			break;
		case 7:
			EquipmentManager.AddExpCard(ExpCardType.Middle, gift.count);
			AddHint(HintType.MiddleExpCard, gift.count);
			break;
		}
		if (isSignIn)
		{
			DataManager.GetTimeLine().isGotGift = true;
			DataManager.GetInstance().Save();
			GameConst.hasGotGift = true;
		}
		UIManager.ShowMessageHint();
		UpdateEquipments();
	}

	/// <summary>
	/// The HP bar's job icon, by the enemy's kind (elite and mission variants share the base icon).
	/// </summary>
	public static string GetJobIconName(int enemyType)
	{
		return "Job_" + (enemyType < 20 ? enemyType % 10 : enemyType);
	}

	/// <summary>
	/// Shows the menu UI for a menu scene and hides it for a level, then loads the scene behind the
	/// loading panel.
	/// </summary>
	public static void LoadScene(string name, bool isMenu)
	{
		UIManager.ShowUI(isMenu);
		LoadingManager.GetInstance().LoadLevel(name);
	}
}
