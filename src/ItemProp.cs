/*
 * Shows an equipment icon as a button. Init stores the equipment and a callback and sets the
 * sprite; a click on the background button calls the callback with no arguments.
 */
using UnityEngine;

public class ItemProp : ItemBasic
{
	public delegate void OnSelect();

	private string ICON = "Sprite_Icon";
	private string BG = "Button_Bg";
	private UISprite spriteIcon;

	private Equipment equipment;
	private OnSelect onSelect;

	// 상속
	public override void DoInit()
	{
		spriteIcon = GameTools.GetComponent<UISprite>(gameObject, ICON);
		GameTools.SetButton(gameObject, BG, new EventDelegate.Callback(OnButtonClick));
	}

	// 초기화
	public void Init(Equipment equipment, OnSelect os)
	{
		this.equipment = equipment;
		this.onSelect = os;
		
		Show();
	}
	
	// 보여줌
	private void Show()
	{
		// The sprite name is the EQUIPMENT_TITLE prefix followed by the type, an underscore and
		// the index.
		spriteIcon.spriteName = EQUIPMENT_TITLE + equipment.type + "_" + equipment.index;
	}
	
	private void OnButtonClick()
	{
		if (onSelect != null)
		{
			onSelect();
		}
	}
}
