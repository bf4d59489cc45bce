/*
 * Init keeps the equipment, fills the name and the texture from ShowModelManager, wires both
 * buttons and plays the unlock sound; Go later uses the kept equipment.
 */
using UnityEngine;

/// <summary>
/// Announces a newly unlocked equipment with its name and picture; Go opens the shop on it.
/// </summary>
public class MessageUnlock : MessageBasic
{
	private const string LABEL_NAME = "Label_Name";
	private const string TEXTURE_ICON = "Texture_Icon";
	private const string BUTTON_GO = "Button_Go";
	private const string BUTTON_CLOSE = "Button_Close";

	private Equipment equipment;

	public void Init(Equipment equipment)
	{
		this.equipment = equipment;
		gameObject.GetComponent<UILabel>(LABEL_NAME).text = equipment.showName;
		gameObject.GetComponent<UITexture>(TEXTURE_ICON).mainTexture = ShowModelManager.GetTexture(equipment);
		gameObject.SetButton(BUTTON_GO, OnButtonGo);
		gameObject.SetButton(BUTTON_CLOSE, Close);
		UIManager.PlaySound(GameConst.SOUND_UI_LOCK_OPEN);
	}

	private void OnButtonGo()
	{
		Close();
		// The type is cast from its int to EquipmentType, and both GameConst fields are set before
		// Panel_Shop is shown, so they are already in place when the panel opens.
		GameConst.equipmentType = (EquipmentType)equipment.type;
		GameConst.shopEquipment = equipment;
		UIManager.GetInstance().ShowPanel("Panel_Shop");
	}
}
