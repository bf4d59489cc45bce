using UnityEngine;

/// <summary>
/// Survival ranking from the server, best first, the player's own row marked and kept in
/// GameConst.myRank; the rewards button claims what the server holds for the player and shows it
/// in Popup_RankReward; Play goes to Ready for the Endless map.
/// </summary>
public class PanelRank : PanelBasic
{
	private const string ITEMS = "Items";
	private const string BUTTON_REWARD = "Button_Reward";
	private const string BUTTON_PLAY = "Button_Play";

	private GameObject items;

	public override void DoInit()
	{
		items = GameTools.GetGameObject(gameObject, ITEMS);
		GameTools.SetButton(gameObject, BUTTON_REWARD, OnButtonReward);
		GameTools.SetButton(gameObject, BUTTON_PLAY, OnButtonPlay);
	}

	public override void DoShow()
	{
		Messager.GetInstance().GetRanks(OnGetRanks);
	}

	public override void Back()
	{
		UIManager.GetInstance().BackMainPanel();
	}

	private void OnGetRanks(GetRanksResp resp)
	{
		foreach (Transform item in items.transform)
		{
			Destroy(item.gameObject);
		}
		GameConst.myRank = null;
		foreach (Rank rank in resp.data)
		{
			bool isMyRank = rank.nickname == SystemManager.GetPlayerData().name;
			if (isMyRank)
			{
				GameConst.myRank = rank;
			}
			ItemRank itemRank = (ItemRank)UIManager.GetInstance().LoadItem(GameConst.ITEM_RANK, items);
			itemRank.Init(rank, isMyRank);
		}
		items.GetComponent<UIGrid>().Reposition();
	}

	private void OnButtonReward()
	{
		Messager.GetInstance().GetRewards(SystemInfo.deviceUniqueIdentifier, OnGetRewards);
	}

	private void OnGetRewards(GetRewardsResp resp)
	{
		PopupRankReward popup = (PopupRankReward)UIManager.GetInstance().ShowPopup(GameConst.POPUP_RANK_REWARD);
		popup.Init(resp.data);
	}

	private void OnButtonPlay()
	{
		UmengManager.ButtonEvent(ButtonEventType.Endless_Play);
		UIManager.GetInstance().ShowPanel(GameConst.PANEL_READY);
	}
}
