using UnityEngine;

/// <summary>
/// Asks whether a weapon goes in the main or the deputy slot. The shop sets the static onSelect
/// before each opening; either choice hides the popup and passes isMain on.
/// </summary>
public class PopupEquip : PanelBasic
{
	public delegate void OnSelect(bool isMain);

	public static OnSelect onSelect;

	private const string BUTTON_MAIN = "Button_Main";
	private const string BUTTON_DEPUTY = "Button_Deputy";
	private const string BUTTON_CLOSE = "Button_Close";

	public override void DoInit()
	{
		GameTools.SetButton(gameObject, BUTTON_MAIN, OnButtonMain);
		GameTools.SetButton(gameObject, BUTTON_DEPUTY, OnButtonDeputy);
		GameTools.SetButton(gameObject, BUTTON_CLOSE, OnButtonClose);
	}

	private void OnButtonMain()
	{
		Select(true);
	}

	private void OnButtonDeputy()
	{
		Select(false);
	}

	private void Select(bool isMain)
	{
		Close();
		if (onSelect != null)
		{
			onSelect(isMain);
		}
	}

	private void OnButtonClose()
	{
		Close();
	}
}
