using UnityEngine;

/// <summary>
/// Asked when the player dies: revive for GameConst.REVIVAL_PRICE gems or give up. The game waits,
/// paused, for the answer; without enough gems the currency shop opens and the question stays.
/// </summary>
public class MessageRevival : MessageBasic
{
	public delegate void OnAccept();
	public delegate void OnCancel();

	private const string LABEL_TEXT = "Label_Text";
	private const string LABEL_PRICE = "Label_Price";
	private const string BUTTON_ACCEPT = "Button_Accept";
	private const string BUTTON_CANCEL = "Button_Cancel";
	private const string LABEL = "/Label";

	private OnAccept onAccept;
	private OnCancel onCancel;

	public void Init(OnAccept oa, OnCancel oc)
	{
		onAccept = oa;
		onCancel = oc;
		SetText(LABEL_TEXT, GameConst.TEXT_REVIVAL);
		SetText(LABEL_PRICE, GameConst.TEXT_REVIVAL_PRICE);
		SetText(BUTTON_ACCEPT + LABEL, GameConst.TEXT_CURE);
		SetText(BUTTON_CANCEL + LABEL, GameConst.TEXT_ABANDON);
		gameObject.SetButton(BUTTON_ACCEPT, OnButtonAccept);
		gameObject.SetButton(BUTTON_CANCEL, OnButtonCancel);
		GameTools.GamePause(true);
	}

	private void SetText(string path, string text)
	{
		UILabel label = gameObject.GetComponent<UILabel>(path);
		if (label != null)
		{
			label.text = text;
		}
	}

	private void OnButtonAccept()
	{
		UmengManager.ButtonEvent(ButtonEventType.Revive_Accept);
		if (SystemManager.GetGemCount() < GameConst.REVIVAL_PRICE)
		{
			UIManager.ShowCurrencyShop();
			// The shop's close un-pauses the game; the level still waits here for the answer.
			((PopupCurrencyShop)FindObjectOfType(typeof(PopupCurrencyShop))).gameObject.SetButton("BackGround/Button_Close", Pause);
			return;
		}
		SystemManager.MinusGem(GameConst.REVIVAL_PRICE);
		SystemManager.UpdatePlayerData();
		GameTools.RecoverTime();
		Close();
		if (onAccept != null)
		{
			onAccept();
		}
	}

	private void Pause()
	{
		GameTools.GamePause(true);
	}

	private void OnButtonCancel()
	{
		UmengManager.ButtonEvent(ButtonEventType.Revive_Cancel);
		GameTools.RecoverTime();
		Close();
		if (onCancel != null)
		{
			onCancel();
		}
	}
}
