using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists the owned equipment for the slot in GameConst.selectionType (weapons for the main and
/// deputy slots, armour for the armour slot, both for an upgrade), with the equipped ones marked.
/// Choosing one hands it to EquipmentManager.Selected, which saves it, and goes back.
/// </summary>
public class PanelSelectEquipment : PanelBasic
{
	private const string ITEMS = "Items";

	private GameObject items;

	public override void DoInit()
	{
		items = gameObject.GetGameObject(ITEMS);
	}

	public override void DoShow()
	{
		foreach (Transform child in items.transform)
		{
			Destroy(child.gameObject);
		}
		List<Equipment> equipments = new List<Equipment>();
		if (GameConst.selectionType != SelectionType.Armor)
		{
			equipments.AddRange(SystemManager.GetPlayerData().weapons);
		}
		if (GameConst.selectionType == SelectionType.Armor || GameConst.selectionType == SelectionType.All)
		{
			equipments.AddRange(SystemManager.GetPlayerData().armors);
		}
		foreach (Equipment equipment in equipments.FindAll(e => e.isGot && e.isUnlock))
		{
			ItemShop item = (ItemShop)UIManager.GetInstance().LoadItem(GameConst.ITEM_SHOP, items);
			item.Init(equipment, OnSelect);
		}
		items.GetComponent<UIGrid>().Reposition();
	}

	public override void Back()
	{
		UIManager.GetInstance().BackPanel();
	}

	private void OnSelect(Equipment equipment)
	{
		EquipmentManager.Selected(equipment);
		UIManager.GetInstance().BackPanel();
	}
}
