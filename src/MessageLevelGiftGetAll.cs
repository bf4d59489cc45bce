using UnityEngine;

/// <summary>
/// Offers the level gifts not chosen for price gems (Message_LevelGiftGetAll); without enough gems
/// the currency shop is offered instead.
/// </summary>
public class MessageLevelGiftGetAll : MessageBasic
{
	private const string LABEL_PRICE = "Label_Price";
	private const string BUTTON_ACCEPT = "Button_Accept";
	private const string BUTTON_CANCEL = "Button_Cancel";

	public int price;

	void Awake()
	{
		gameObject.GetComponent<UILabel>(LABEL_PRICE).text = GameConst.COLOR_GEM + price;
		gameObject.SetButton(BUTTON_ACCEPT, OnButtonAccept);
		gameObject.SetButton(BUTTON_CANCEL, Close);
	}

	private void OnButtonAccept()
	{
		if (SystemManager.IsCurrencyEnough(price, true))
		{
			PropManager.AddAllLevelGift();
			Close();
		}
	}
}
