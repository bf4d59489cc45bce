using UnityEngine;

/// <summary>
/// Daily sign-in: the GIFT_DAY_COUNT days of GameConst.giftData with the days signed so far
/// marked, the login boxes, and Get, which takes the day's gift once a day.
/// </summary>
public class PopupGift : PanelBasic
{
	private const string ITEMS = "Items";
	private const string BOXES = "Boxes";
	private const string BUTTON_GET = "Button_Get";
	private const string BUTTON_CLOSE = "Button_Close";

	private GameObject items;
	private GameObject boxes;
	private GameObject buttonGet;

	public override void DoInit()
	{
		items = gameObject.GetGameObject(ITEMS);
		boxes = gameObject.GetGameObject(BOXES);
		buttonGet = gameObject.GetGameObject(BUTTON_GET);
		gameObject.SetButton(BUTTON_GET, OnButtonGet);
		gameObject.SetButton(BUTTON_CLOSE, OnButtonClose);
	}

	public override void DoShow()
	{
		foreach (Transform child in items.transform)
		{
			Destroy(child.gameObject);
		}
		foreach (Transform child in boxes.transform)
		{
			Destroy(child.gameObject);
		}
		for (int day = 0; day < GameConst.GIFT_DAY_COUNT; day++)
		{
			ItemGift item = (ItemGift)UIManager.GetInstance().LoadItem(GameConst.ITEM_GIFT, items);
			item.Init(GetGift(day));
		}
		foreach (Gift gift in SystemManager.GetPlayerData().BoxGifts)
		{
			ItemBox box = (ItemBox)UIManager.GetInstance().LoadItem(GameConst.ITEM_BOX, boxes);
			box.Init(gift, null);
		}
		items.GetComponent<UIGrid>().Reposition();
		buttonGet.SetActive(!DataManager.GetTimeLine().isGotGift);
	}

	/// <summary>
	/// The gift of a sign-in day; today is the time line's day in the gift cycle.
	/// </summary>
	private Gift GetGift(int day)
	{
		return new Gift(day, GameTools.String2Int(GameConst.giftData[day, 0]), GameTools.String2Int(GameConst.giftData[day, 1]), DataManager.GetTimeLine().line);
	}

	private void OnButtonGet()
	{
		if (!DataManager.GetTimeLine().isGotGift)
		{
			SystemManager.GetGift(GetGift(DataManager.GetTimeLine().line), true);
		}
		OnButtonClose();
	}

	/// <summary>
	/// On a new day the guide's first step waits for the gift (PanelTop).
	/// </summary>
	private void OnButtonClose()
	{
		Close(null);
		if (GuideManager.IsInStep(0))
		{
			GuideManager.StepContinue(0f);
		}
	}
}
