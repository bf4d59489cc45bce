using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows what the player has just got: one Item_Reward per queued hint (icon and count; empty counts are skipped), with the
/// get-item sound. With nothing to show it closes at once.
/// </summary>
public class MessageHint : MessageBasic
{
	private const string ITEMS = "Items";
	private const string BUTTON_CLOSE = "Button_Close";

	public void Init(List<Hint> hints)
	{
		gameObject.SetButton(BUTTON_CLOSE, Close);
		if (hints == null || hints.Count == 0)
		{
			Close();
			return;
		}
		UIGrid grid = gameObject.GetComponent<UIGrid>(ITEMS);
		for (int i = 0; i < hints.Count; i++)
		{
			if (hints[i].equipment == null && hints[i].count <= 0)
			{
				continue;
			}
			ItemReward item = (ItemReward)UIManager.GetInstance().LoadItem("Item_Reward", grid.gameObject);
			if (hints[i].equipment != null)
			{
				item.Init(PanelBasic.EQUIPMENT_TITLE + hints[i].equipment.modelName, 1);
			}
			else
			{
				item.Init(GetSpriteName(hints[i].type), hints[i].count);
			}
		}
		grid.Reposition();
		UIManager.PlaySound(GameConst.SOUND_UI_GET_ITEM);
	}

	public static string GetSpriteName(HintType type)
	{
		switch (type)
		{
		case HintType.Coin:
			return "Item_Coin";
		case HintType.Gem:
			return "Item_Gem";
		case HintType.SmallExpCard:
		case HintType.MiddleExpCard:
			return "Exp";
		case HintType.Grenade:
			return "Item_Grenade";
		case HintType.Blood:
			return "Item_Blood";
		case HintType.Support:
			return "Item_Support";
		}
		return string.Empty;
	}
}
