using UnityEngine;

/// <summary>
/// The weapon offer shown after a try-weapon level: the weapons it grants; Buy grants them
/// through SaleManager and closes the window, Close just closes it.
/// </summary>
public class SaleGuideTryWeapon : PanelBasic
{
	private const string LABEL_INFO = "Label_Info";
	private const string BUTTON_BUY = "Button_Buy";
	private const string BUTTON_CLOSE = "Button_Close";

	private UILabel labelInfo;

	private Sale sale;

	public override void DoInit()
	{
		labelInfo = GameTools.GetComponent<UILabel>(gameObject, LABEL_INFO);
		GameTools.SetButton(gameObject, BUTTON_BUY, OnButtonBuy);
		GameTools.SetButton(gameObject, BUTTON_CLOSE, OnButtonClose);
	}

	public void Init(Sale sale)
	{
		this.sale = sale;
		SetLabel(labelInfo, SaleInfo.GetInfo(sale));
	}

	private void OnButtonBuy()
	{
		SaleManager.Buy(sale, OnBuyFinish);
	}

	private void OnBuyFinish()
	{
		Destroy(gameObject);
	}

	private void OnButtonClose()
	{
		Destroy(gameObject);
	}
}
