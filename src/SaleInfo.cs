using UnityEngine;

/// <summary>
/// An offer window (first purchase, time limit, currency, exp cards, props, weapons): its title
/// and contents; Buy grants it through SaleManager and closes the window, Close just closes it.
/// </summary>
public class SaleInfo : PanelBasic
{
	private const string SPRITE_TITLE = "Sprite_Title";
	private const string LABEL_INFO = "Label_Info";
	private const string BUTTON_BUY = "Button_Buy";
	private const string BUTTON_CLOSE = "Button_Close";

	private UISprite spriteTitle;
	private UILabel labelInfo;

	private Sale sale;

	public override void DoInit()
	{
		spriteTitle = GameTools.GetComponent<UISprite>(gameObject, SPRITE_TITLE);
		labelInfo = GameTools.GetComponent<UILabel>(gameObject, LABEL_INFO);
		GameTools.SetButton(gameObject, BUTTON_BUY, OnButtonBuy);
		GameTools.SetButton(gameObject, BUTTON_CLOSE, OnButtonClose);
	}

	public void Init(Sale sale)
	{
		this.sale = sale;
		SetSpriteName(spriteTitle, "Sale_" + sale.type);
		SetLabel(labelInfo, GetInfo(sale));
	}

	/// <summary>
	/// One line per non-zero amount; the weapon offer lists the two weapons SaleManager grants.
	/// </summary>
	public static string GetInfo(Sale sale)
	{
		if (sale.type == SaleType.Weapon)
		{
			return EquipmentManager.GetWeapon(4).showName + "\n" + EquipmentManager.GetWeapon(22).showName;
		}
		string info = string.Empty;
		info += Line(GameConst.TEXT_COIN, sale.coin);
		info += Line(GameConst.TEXT_GEM, sale.gem);
		info += Line(GameConst.expCardName[(int)ExpCardType.Small], sale.expSmall);
		info += Line(GameConst.expCardName[(int)ExpCardType.Middle], sale.expMiddle);
		info += Line(GameConst.props[(int)PropType.Grenade, 0], sale.grenade);
		info += Line(GameConst.props[(int)PropType.Support, 0], sale.support);
		info += Line(GameConst.props[(int)PropType.Blood, 0], sale.blood);
		return info.TrimEnd('\n');
	}

	private static string Line(string name, int count)
	{
		return count > 0 ? name + " x" + count + "\n" : string.Empty;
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
