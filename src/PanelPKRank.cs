using UnityEngine;

/// <summary>
/// The player's PK standing from the server, kept in GameConst.pkRank: group, points, wins and the
/// points the next group needs, with one Item_PK_Rank row per group and the player's marked. Fight
/// sends the player's snapshot, takes the opponent the server hands back and loads the PK scene.
/// </summary>
public class PanelPKRank : PanelBasic
{
	private const string LABEL_GROUP = "Info/Label_Group";
	private const string LABEL_POINT = "Info/Label_Point";
	private const string LABEL_WIN = "Info/Label_Win";
	private const string LABEL_NEED = "Info/Label_Need";
	private const string ITEMS = "Items";
	private const string ROW_NAME = "Label_Name";
	private const string ROW_SELECTED = "Sprite_Selected";
	private const string BUTTON_FIGHT = "Button_Fight";

	private UILabel labelGroup;
	private UILabel labelPoint;
	private UILabel labelWin;
	private UILabel labelNeed;
	private GameObject[] rowsSelected = new GameObject[GameConst.PKLevelNames.Length];

	public override void DoInit()
	{
		labelGroup = GameTools.GetComponent<UILabel>(gameObject, LABEL_GROUP);
		labelPoint = GameTools.GetComponent<UILabel>(gameObject, LABEL_POINT);
		labelWin = GameTools.GetComponent<UILabel>(gameObject, LABEL_WIN);
		labelNeed = GameTools.GetComponent<UILabel>(gameObject, LABEL_NEED);
		GameObject items = GameTools.GetGameObject(gameObject, ITEMS);
		for (int i = 0; i < rowsSelected.Length; i++)
		{
			GameObject row = UIManager.GetInstance().LoadObject(GameConst.ITEM_PK_RANK, items);
			row.name = GameTools.IndexToName(i);
			SetLabel(GameTools.GetComponent<UILabel>(row, ROW_NAME), GameConst.PKLevelNames[i]);
			rowsSelected[i] = GameTools.GetGameObject(row, ROW_SELECTED);
		}
		items.GetComponent<UIGrid>().Reposition();
		GameTools.SetButton(gameObject, BUTTON_FIGHT, OnButtonFight);
	}

	public override void DoShow()
	{
		Messager.GetInstance().GetPKRanks(OnGetPKRanks);
	}

	public override void Back()
	{
		UIManager.GetInstance().BackPanel();
	}

	private void OnGetPKRanks(GetPKRanksResp resp)
	{
		GameConst.pkRank = resp.data[0];
		int point = GameConst.pkRank.point;
		SetLabel(labelGroup, PKManager.GetPKGrouplName(point));
		SetLabel(labelPoint, point.ToString());
		SetLabel(labelWin, GameConst.pkRank.win.ToString());
		SetLabel(labelNeed, PKManager.LevelUpNeedScore(point).ToString());
		for (int i = 0; i < rowsSelected.Length; i++)
		{
			rowsSelected[i].SetActive(i == (int)PKManager.GetPKGroupType(point));
		}
	}

	/// <summary>
	/// Until the standing has come from the server, Fight asks for it again instead.
	/// </summary>
	private void OnButtonFight()
	{
		UmengManager.ButtonEvent(ButtonEventType.PK_Play);
		if (GameConst.pkRank == null)
		{
			DoShow();
			return;
		}
		PKPlayerData player = PKManager.GetPlayerPKData();
		Equipment weapon = EquipmentManager.GetMainWeapon();
		UpdatePKDataReq req = new UpdatePKDataReq();
		req.playername = player.playername;
		req.hp = GameTools.Float2Int(SystemManager.GetHP());
		req.weapon1 = player.weapon1;
		req.weapon1lv = weapon.level;
		req.fire = EquipmentManager.GetWeaponScore(weapon.index, weapon.level);
		req.weapon2 = EquipmentManager.GetDeputyWeapon().index;
		Messager.GetInstance().UpdatePKData(req, OnUpdatePKData);
	}

	private void OnUpdatePKData(UpdatePKDataResp resp)
	{
		PKManager.SetOpponentPKData(resp.data[0]);
		SystemManager.LoadScene(GameConst.SCENE_NAME_OTHER, false);
	}
}
