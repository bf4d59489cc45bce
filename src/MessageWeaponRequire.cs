using UnityEngine;

/// <summary>
/// Warns that the weapon is below the map's recommended firepower. Continue closes it and calls
/// the delegate (the map goes on to Panel_Ready); Upgrade opens the upgrade panel instead.
/// </summary>
public class MessageWeaponRequire : MessageBasic
{
	public delegate void OnClose();

	private const string LABEL_TEXT = "Label_Text";
	private const string BUTTON_CONTINUE = "Button_Continue";
	private const string BUTTON_UPGRADE = "Button_Upgrade";
	private const string BUTTON_CLOSE = "Button_Close";

	private OnClose onClose;

	public void Init(OnClose oc)
	{
		onClose = oc;
		gameObject.GetComponent<UILabel>(LABEL_TEXT).text = string.Format("NEED: firepower{0}\nHave: firepower{1}",
			SystemManager.GetWeaponTargetScoreInCurrentMap(), EquipmentManager.GetWeaponCurrentScore());
		gameObject.SetButton(BUTTON_CONTINUE, OnButtonContinue);
		gameObject.SetButton(BUTTON_UPGRADE, OnButtonUpgrade);
		gameObject.SetButton(BUTTON_CLOSE, Close);
	}

	private void OnButtonContinue()
	{
		Close();
		if (onClose != null)
		{
			onClose();
		}
	}

	private void OnButtonUpgrade()
	{
		Close();
		GameConst.selectionType = SelectionType.All;
		EquipmentManager.Selected(EquipmentManager.GetMainWeapon());
		UIManager.GetInstance().ShowUpgradePanel();
	}
}
