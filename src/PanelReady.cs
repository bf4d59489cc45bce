using UnityEngine;

/// <summary>
/// The step before a level: what is about to be played, the pre-battle props on sale (one slot per
/// PlayerData.buyProps entry) with how many of each prop are owned, and Play, which takes the
/// power and loads the level's scene behind the loading panel.
/// </summary>
public class PanelReady : PanelBasic
{
	private const string LABEL_NAME = "Info/Label_Name";
	private const string LABEL_DIF = "Info/Label_Dif";
	private const string LABEL_CONDITION = "Info/Label_Condition";
	private const string LABEL_POWER = "Buttons/Button_Play/Label_Power";
	private const string BUTTON_PLAY = "Buttons/Button_Play";
	private const string PROP = "Props/Prop";
	private const string PROP_NAME = "Label_Name";
	private const string PROP_DESC = "Label_Desc";
	private const string PROP_PRICE = "Button_Buy/Label_Price";
	private const string PROP_BUTTON_BUY = "Button_Buy";
	private const string COUNT = "Counts/Label_";

	private UILabel labelName;
	private UILabel labelDif;
	private UILabel labelPower;
	private UISprite spritePlay;
	private UILabel[] labelCounts = new UILabel[3];
	private UILabel[] labelConditions = new UILabel[3];

	public override void DoInit()
	{
		labelName = GameTools.GetComponent<UILabel>(gameObject, LABEL_NAME);
		labelDif = GameTools.GetComponent<UILabel>(gameObject, LABEL_DIF);
		labelPower = GameTools.GetComponent<UILabel>(gameObject, LABEL_POWER);
		spritePlay = GameTools.GetComponent<UISprite>(gameObject, BUTTON_PLAY);
		GameTools.SetButton(gameObject, BUTTON_PLAY, OnButtonPlay);
		for (int i = 0; i < labelCounts.Length; i++)
		{
			labelCounts[i] = GameTools.GetComponent<UILabel>(gameObject, COUNT + (PropType)i);
			labelConditions[i] = GameTools.GetComponent<UILabel>(gameObject, LABEL_CONDITION + i);
		}
		var buyProps = SystemManager.GetPlayerData().buyProps;
		for (int i = 0; i < buyProps.Count; i++)
		{
			GameObject slot = GameTools.GetGameObject(gameObject, PROP + i);
			if (slot == null)
			{
				break;
			}
			BuyProp prop = buyProps[i];
			SetLabel(GameTools.GetComponent<UILabel>(slot, PROP_NAME), prop.name);
			SetLabel(GameTools.GetComponent<UILabel>(slot, PROP_DESC), prop.desc);
			SetLabel(GameTools.GetComponent<UILabel>(slot, PROP_PRICE), (prop.currencyType == (int)CurrencyType.GEM ? GameConst.COLOR_GEM : GameConst.COLOR_COIN) + prop.price);
			GameTools.SetButton(slot, PROP_BUTTON_BUY, () => EquipmentManager.BuyReadyProp(prop));
		}
		SystemManager.GetInstance().onUpdatePlayerData += ShowCounts;
	}

	public override void DoShow()
	{
		ShowInfo();
		ShowCounts();
	}

	public override void Back()
	{
		UIManager.GetInstance().BackPanel();
	}

	private void ShowInfo()
	{
		// The level's targets are its three star conditions; the modes of their own have none.
		string[] conditions = new string[labelConditions.Length];
		switch (GameConst.mapType)
		{
		case MapType.Endless:
			SetLabel(labelName, "Survival mode");
			SetLabel(labelDif, string.Empty);
			break;
		case MapType.PK:
			SetLabel(labelName, "PVP mode");
			SetLabel(labelDif, string.Empty);
			break;
		case MapType.Tank:
			SetLabel(labelName, "Tank mode");
			SetLabel(labelDif, string.Empty);
			break;
		default:
			Map map = GameConst.currentMap;
			if (map != null)
			{
				SetLabel(labelName, (map.chapter + 1) + "-" + (map.progress + 1) + " " + GameConst.mapData[map.index, 0]);
				conditions = LevelConditionsManager.GetInfos(map.index);
			}
			SetLabel(labelDif, SystemManager.GetMapDifficultyText(GameConst.currentDifficulty));
			break;
		}
		for (int i = 0; i < labelConditions.Length; i++)
		{
			SetLabel(labelConditions[i], conditions[i] ?? string.Empty);
		}
		SetLabel(labelPower, "x" + GetPowerCost());
	}

	private void ShowCounts()
	{
		for (int i = 0; i < labelCounts.Length; i++)
		{
			Equipment prop = PropManager.GetProp((PropType)i);
			SetLabel(labelCounts[i], prop != null ? prop.count.ToString() : "0");
		}
	}

	private static int GetPowerCost()
	{
		return GameConst.mapType == MapType.Endless ? GameConst.POWER_ENDLESS_COUNT : GameConst.POWER_GENERAL_COUNT;
	}

	/// <summary>
	/// Campaign-type maps (normal, try, sniper, boss, target) load the scene named in column 2 of
	/// their mapData row; the other modes have scenes of their own.
	/// </summary>
	private static string GetSceneName()
	{
		switch (GameConst.mapType)
		{
		case MapType.Endless:
			return GameConst.SCENE_NAME_ENDLESS;
		case MapType.PK:
			return GameConst.SCENE_NAME_OTHER;
		case MapType.Tank:
			return GameConst.SCENE_NAME_TANK;
		default:
			return GameConst.mapData[GameConst.levelID - 1, 2];
		}
	}

	private void OnButtonPlay()
	{
		PlayerData playerData = SystemManager.GetPlayerData();
		int cost = GetPowerCost();
		if (playerData.power < cost)
		{
			UIManager.ShowMessageBuyPower();
			return;
		}
		playerData.power -= cost;
		SystemManager.UpdatePlayerData();
		// The first-level tutorial waits on this tap; SceneManager continues it once the level runs.
		if (GuideManager.IsInStep(3))
		{
			GuideManager.StepDone(0f);
		}
		SystemManager.LoadScene(GetSceneName(), false);
	}

	public UISprite GetPlayButton()
	{
		return spritePlay;
	}
}
