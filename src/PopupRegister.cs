using UnityEngine;

/// <summary>
/// Asks for a nickname before Survival or PK. OK keeps a non-empty name in the profile and opens
/// the mode the player chose (GameConst.mapType); an empty one is refused with a message.
/// </summary>
public class PopupRegister : PanelBasic
{
	private const string INPUT_NAME = "Input_Name";
	private const string BUTTON_OK = "Button_OK";
	private const string BUTTON_CANCEL = "Button_Cancel";

	private UIInput inputName;

	public override void DoInit()
	{
		inputName = GameTools.GetComponent<UIInput>(gameObject, INPUT_NAME);
		GameTools.SetButton(gameObject, BUTTON_OK, OnButtonOK);
		GameTools.SetButton(gameObject, BUTTON_CANCEL, OnButtonCancel);
	}

	private void OnButtonOK()
	{
		UmengManager.ButtonEvent(ButtonEventType.Register_Accept);
		string name = inputName.value.Trim();
		if (name.Length == 0)
		{
			UIManager.ShowMessageFly(GameConst.TEXT_NAME_INVALID);
			return;
		}
		SystemManager.GetPlayerData().name = name;
		SystemManager.UpdatePlayerData();
		Close(null);
		UIManager.GetInstance().ShowPanel(GameConst.mapType == MapType.Endless ? GameConst.PANEL_RANK : GameConst.PANEL_PK_MODE);
	}

	private void OnButtonCancel()
	{
		UmengManager.ButtonEvent(ButtonEventType.Register_Cancel);
		Close(null);
	}
}
