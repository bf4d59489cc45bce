/*
 * DoInit caches the pack's widgets by child path and wires the buy button, so it has to run before
 * Init, which draws a Currency into those widgets. The tap then reaches OnButtonBuy, which reads
 * the currency that Init stored.
 */
using UnityEngine;

/// <summary>
/// One pack in the currency shop. Coin packs cost gems (taken, or the currency shop offered, by
/// SystemManager.IsCurrencyEnough); gem packs are granted at once, as the game has no payment.
/// </summary>
public class ItemCurrency : ItemBasic
{
	private const string SPRITE_ICON = "Sprite_Icon";
	private const string LABEL_VALUE = "Label_Value";
	private const string LABEL_PRICE = "Button_Buy/Label_Price";
	private const string SPRITE_UNIT = "Button_Buy/Sprite_Unit";
	private const string BUTTON_BUY = "Button_Buy";

	private UISprite spriteIcon;
	private UILabel labelValue;
	private UILabel labelPrice;
	private UISprite spriteUnit;

	private Currency currency;

	public override void DoInit()
	{
		base.DoInit();
		spriteIcon = GameTools.GetComponent<UISprite>(gameObject, SPRITE_ICON);
		labelValue = GameTools.GetComponent<UILabel>(gameObject, LABEL_VALUE);
		labelPrice = GameTools.GetComponent<UILabel>(gameObject, LABEL_PRICE);
		spriteUnit = GameTools.GetComponent<UISprite>(gameObject, SPRITE_UNIT);
		GameTools.SetButton(gameObject, BUTTON_BUY, OnButtonBuy);
	}

	public void Init(Currency currency)
	{
		this.currency = currency;
		// The icon name is a prefix plus the pack index, e.g. a gem pack with index 2 uses
		// "Currency_Gem_2".
		SetSpriteName(spriteIcon, (currency.isGem ? "Currency_Gem_" : "Currency_Coin_") + currency.index);
		SetLabel(labelValue, (currency.isGem ? GameConst.COLOR_GEM : GameConst.COLOR_COIN) + currency.value);
		// Gem packs hide the unit sprite because the yuan sign marks their price, while coin packs
		// show the small gem icon before a gem price.
		if (currency.isGem)
		{
			SetActive(spriteUnit, false);
			// The price is kept in hundredths: 600 shows "¥6" and 648 shows "¥6.48".
			SetLabel(labelPrice, "¥" + currency.price / 100f);
		}
		else
		{
			SetSpriteName(spriteUnit, "Unit_Gem_Small");
			SetLabel(labelPrice, GameConst.COLOR_GEM + currency.price);
		}
	}

	private void OnButtonBuy()
	{
		if (!currency.isGem && !SystemManager.IsCurrencyEnough(currency.price, true))
		{
			return;
		}
		PropManager.BuyCurrency(currency);
	}
}
