/*
 * Shows the main weapon, deputy weapon and armor slots from EquipmentManager. When a slot is
 * selected, it records the slot and equipment type in GameConst before opening
 * Panel_SelectEquipment. Slots are redrawn on every show and on each player data update.
 */
using UnityEngine;

public class PanelEquipment : PanelBasic
{
	public override void DoInit()
	{
		this.weaponMain = GameTools.GetComponent<ItemEquipment>(base.gameObject, "Items/Item_MainWeapon");
		this.weaponDeputy = GameTools.GetComponent<ItemEquipment>(base.gameObject, "Items/Item_DeputyWeapon");
		this.armor = GameTools.GetComponent<ItemEquipment>(base.gameObject, "Items/Item_Armor");
		// Show stays subscribed to player data updates whether or not this panel is visible.
		SystemManager.GetInstance().onUpdatePlayerData += new SystemManager.OnUpdatePlayerData(this.Show);
	}

	public override void DoShow()
	{
		this.Show();
	}

	public override void Back()
	{
		// Goes to the main panel rather than to the previous entry in the panel stack.
		UIManager.GetInstance().BackMainPanel();
	}

	private void Show()
	{
		this.weaponMain.Init(EquipmentManager.GetMainWeapon(), new ItemEquipment.OnSelect(this.OnSelectWeaponMain));
		this.weaponDeputy.Init(EquipmentManager.GetDeputyWeapon(), new ItemEquipment.OnSelect(this.OnSelectWeaponDeputy));
		this.armor.Init(EquipmentManager.GetMainArmor(), new ItemEquipment.OnSelect(this.OnSelectArmor));
	}

	private void OnSelectWeaponMain(Equipment e)
	{
		GameConst.selectionType = SelectionType.MainWeapon;
		GameConst.equipmentType = (EquipmentType)e.type;
		UIManager.GetInstance().ShowPanel("Panel_SelectEquipment");
	}

	private void OnSelectWeaponDeputy(Equipment e)
	{
		GameConst.selectionType = SelectionType.DeputyWeapon;
		GameConst.equipmentType = (EquipmentType)e.type;
		UIManager.GetInstance().ShowPanel("Panel_SelectEquipment");
	}

	private void OnSelectArmor(Equipment e)
	{
		GameConst.selectionType = SelectionType.Armor;
		// The armor slot uses the fixed Armor type instead of the selected item's type.
		GameConst.equipmentType = EquipmentType.Armor;
		UIManager.GetInstance().ShowPanel("Panel_SelectEquipment");
	}

	private const string WEAPON_MAIN = "Items/Item_MainWeapon";

	private const string WEAPON_DEPUTY = "Items/Item_DeputyWeapon";

	private const string ARMOR = "Items/Item_Armor";

	private ItemEquipment weaponMain;

	private ItemEquipment weaponDeputy;

	private ItemEquipment armor;
}
