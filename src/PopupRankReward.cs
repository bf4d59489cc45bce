using UnityEngine;
using System.Collections.Generic;

public class PopupRankReward : PanelBasic
{
	private GameObject root;
	private UIButton buttonAny;
	private List<RewardsData> data = new List<RewardsData>();

	public override void DoInit()
	{
		root = transform.FindChild("Items").gameObject;
		GameTools.SetButton(gameObject, "Button_Any", OnButtonAny);
	}

	public override void DoShow()
	{
	}

	public void Init(List<RewardsData> data)
	{
		this.data = data;
		ClearItems();
		CreateItems();
		// Rewards are granted each time Init is called, so calling it twice adds them twice.
		PropManager.AddRewards(data);
		// Repositioning runs after items are created so the grid lays out the new children;
		// Destroy is deferred to frame end, so the old children are hidden and the grid skips them.
		root.GetComponent<UIGrid>().Reposition();
	}

	void ClearItems()
	{
		foreach (Transform item in root.transform)
		{
			item.gameObject.SetActive(false);
			GameObject.Destroy(item.gameObject);
		}
	}
	
	void CreateItems()
	{
		if (data.Count > 0)
		{
			for (int i = 0; i < data.Count; ++i)
			{
				ItemRankReward obj = (ItemRankReward)UIManager.GetInstance().LoadItem("Item_RankReward", root);
				obj.Init(data[i].itemid, data[i].num);
			}
		}
	}
	
	void OnButtonAny()
	{
		// Any tap closes the popup.
		Close(null);
	}
}
