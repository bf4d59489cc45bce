using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level gift after a won level (Message_LevelGift): six cards face down, one for each gift of
/// PropManager.GetLevelGifts. The card chosen turns up the gift PropManager drew and adds it; then
/// the others turn up, and Get All offers them for gems (Message_LevelGiftGetAll).
/// </summary>
public class MessageLevelGift : MessageBasic
{
	private const string ITEM = "Items/Item_LevelGift";
	private const string SPRITE_ICON = "Sprite_Icon";
	private const string LABEL_COUNT = "Label_Count";
	private const string BUTTON_GET_ALL = "Button_GetAll";
	private const string BUTTON_CLOSE = "Button_Close";
	private const string SPRITE_BACK = "Card_Back";

	private List<LevelGift> gifts;
	private GameObject[] items = new GameObject[GameConst.LEVEL_GIFT_COUNT];
	private bool isChosen;

	void Awake()
	{
		gifts = PropManager.GetLevelGifts();
		for (int i = 0; i < items.Length; i++)
		{
			int index = i;
			items[i] = gameObject.GetGameObject(ITEM + i);
			gameObject.SetButton(ITEM + i, () => OnChoose(index));
			items[i].GetComponent<UISprite>(SPRITE_ICON).spriteName = SPRITE_BACK;
			items[i].GetComponent<UILabel>(LABEL_COUNT).text = string.Empty;
		}
		gameObject.SetButton(BUTTON_GET_ALL, OnButtonGetAll).gameObject.SetActive(false);
		gameObject.SetButton(BUTTON_CLOSE, Close).gameObject.SetActive(false);
	}

	/// <summary>
	/// The chosen card shows the drawn gift; the others share out the rest in order.
	/// </summary>
	private void OnChoose(int index)
	{
		if (isChosen)
		{
			return;
		}
		isChosen = true;
		LevelGift selected = gifts.Find(g => g.isSelected);
		PropManager.AddSelectedGift(selected);
		Show(items[index], selected);
		int next = 0;
		for (int i = 0; i < gifts.Count; i++)
		{
			if (gifts[i] != selected)
			{
				if (next == index)
				{
					next++;
				}
				Show(items[next++], gifts[i]);
			}
		}
		gameObject.GetGameObject(BUTTON_GET_ALL).SetActive(true);
		gameObject.GetGameObject(BUTTON_CLOSE).SetActive(true);
	}

	private void Show(GameObject item, LevelGift gift)
	{
		item.GetComponent<UISprite>(SPRITE_ICON).spriteName = MessageHint.GetSpriteName(gift.hintType);
		item.GetComponent<UILabel>(LABEL_COUNT).text = "x" + gift.count;
	}

	private void OnButtonGetAll()
	{
		Close();
		UIManager.ShowLevelGiftGetAll();
	}
}
