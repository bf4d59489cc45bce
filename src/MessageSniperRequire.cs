using UnityEngine;

/// <summary>
/// Shown when a sniper map cannot start: either no sniper rifle is equipped (Go opens the shop's
/// sniper page) or the equipped one is below the map's firepower (Go opens the upgrade panel for
/// it).
/// </summary>
public class MessageSniperRequire : MessageBasic
{
	private const string LABEL_TEXT = "Label_Text";
	private const string BUTTON_GO = "Button_Go";
	private const string BUTTON_CLOSE = "Button_Close";

	private bool hasSniper;

	public void Init(bool hasSniper, int fireValue)
	{
		this.hasSniper = hasSniper;
		gameObject.GetComponent<UILabel>(LABEL_TEXT).text = hasSniper
			? string.Format("Your sniper rifle needs firepower {0} for this mission", fireValue)
			: "Equip a sniper rifle for this mission";
		gameObject.SetButton(BUTTON_GO, OnButtonGo);
		gameObject.SetButton(BUTTON_CLOSE, Close);
	}

	private void OnButtonGo()
	{
		Close();
		if (hasSniper)
		{
			Equipment main = EquipmentManager.GetMainWeapon();
			GameConst.selectionType = SelectionType.All;
			EquipmentManager.Selected(main.type == (int)EquipmentType.Sniper ? main : EquipmentManager.GetDeputyWeapon());
			UIManager.GetInstance().ShowUpgradePanel();
		}
		else
		{
			GameConst.equipmentType = EquipmentType.Sniper;
			UIManager.GetInstance().ShowPanel("Panel_Shop");
		}
	}
}
