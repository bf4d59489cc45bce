/*
 * Shows and edits two profile settings, the sound switch and the aim sensitivity. DoShow copies
 * the profile values into the toggle and the label. Each change is written to the profile at once
 * through SystemManager.UpdatePlayerData, so nothing waits for the panel to close. The sound
 * change is also applied through SystemManager.UpdateSound.
 */
using UnityEngine;

/// <summary>
/// Settings, opened from the top bar: the sound switch and the aim sensitivity, both kept in the
/// profile. Back goes to the main menu.
/// </summary>
public class PanelSet : PanelBasic
{
	private const string TOGGLE_SOUND = "Toggle_Sound";
	private const string LABEL_SOUND = "Toggle_Sound/Label_Value";
	private const string LABEL_SENSITIVITY = "Sensitivity/Label_Value";
	private const string BUTTON_MINUS = "Sensitivity/Button_Minus";
	private const string BUTTON_PLUS = "Sensitivity/Button_Plus";

	// PlayerController and TankController read the sensitivity as a factor from 0 to 2.
	private const float SENSITIVITY_MAX = 2f;
	private const float SENSITIVITY_STEP = 0.1f;

	private UIToggle toggleSound;
	private UILabel labelSound;
	private UILabel labelSensitivity;

	public override void DoInit()
	{
		toggleSound = gameObject.GetToggle(TOGGLE_SOUND, OnToggleSound);
		labelSound = gameObject.GetComponent<UILabel>(LABEL_SOUND);
		labelSensitivity = gameObject.GetComponent<UILabel>(LABEL_SENSITIVITY);
		gameObject.SetButton(BUTTON_MINUS, OnButtonMinus);
		gameObject.SetButton(BUTTON_PLUS, OnButtonPlus);
	}

	public override void DoShow()
	{
		toggleSound.value = SystemManager.GetPlayerData().soundValue;
		ShowSensitivity();
	}

	public override void Back()
	{
		UIManager.GetInstance().BackMainPanel();
	}

	private void OnToggleSound()
	{
		// The toggle's new value is the profile value, and the label is only rewritten here, when
		// the toggle changes.
		SystemManager.GetPlayerData().soundValue = toggleSound.value;
		SetLabel(labelSound, toggleSound.value ? "ON" : "OFF");
		SystemManager.UpdateSound();
		SystemManager.UpdatePlayerData();
	}

	private void OnButtonMinus()
	{
		ChangeSensitivity(-SENSITIVITY_STEP);
	}

	private void OnButtonPlus()
	{
		ChangeSensitivity(SENSITIVITY_STEP);
	}

	private void ChangeSensitivity(float step)
	{
		PlayerData playerData = SystemManager.GetPlayerData();
		// Each tap moves the value by 0.1 and the clamp keeps it in range; for example 1.95 plus a
		// step gives 2.05, which is stored as 2, and minus at 0 stays 0.
		playerData.sensitivity = Mathf.Clamp(playerData.sensitivity + step, 0f, SENSITIVITY_MAX);
		SystemManager.UpdatePlayerData();
		ShowSensitivity();
	}

	private void ShowSensitivity()
	{
		SetLabel(labelSensitivity, GameTools.FloatLimit2(SystemManager.GetPlayerData().sensitivity));
	}
}
