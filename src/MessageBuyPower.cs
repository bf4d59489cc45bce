using UnityEngine;

/// <summary>
/// Shows the power against its cap and buys it full for GameConst.POWER_PRICE gems. Panel_Top
/// carries one without buttons as its power read-out; the Message_BuyPower box has the buttons.
/// </summary>
public class MessageBuyPower : MessageBasic
{
	private const string LABEL_POWER = "Label_Power";
	private const string LABEL_PRICE = "Label_Price";
	private const string BUTTON_BUY = "Button_Buy";
	private const string BUTTON_CLOSE = "Button_Close";

	private UILabel labelPower;
	private UILabel labelPrice;

	void Awake()
	{
		labelPower = gameObject.GetComponent<UILabel>(LABEL_POWER);
		labelPrice = gameObject.GetComponent<UILabel>(LABEL_PRICE);
		if (gameObject.GetGameObject(BUTTON_BUY) != null)
		{
			gameObject.SetButton(BUTTON_BUY, OnButtonBuy);
			gameObject.SetButton(BUTTON_CLOSE, Close);
		}
	}

	public void Init()
	{
		labelPower.text = SystemManager.GetPlayerData().power + "/" + GameConst.POWER_MAX;
		labelPrice.text = GameConst.POWER_PRICE.ToString();
	}

	private void OnButtonBuy()
	{
		if (PropManager.BuyPower())
		{
			Close();
		}
	}
}
