/*
 * Shows one daily gift box with an open or closed icon and a one-based day label. DoInit caches
 * the icon and label and wires the select button, and Init must then supply the gift and callback
 * before the first click or redraw.
 */
using UnityEngine;

public class ItemBox : ItemBasic
{

	private const string BUTTON_SELECT = "Button_Select";
	private const string SPRITE_ICON = "Sprite_Icon";
	private const string LABEL_DAY = "Label_Day";

	private UISprite spriteIcon;
	private UILabel labelDay;
	private Gift gift;

	private OnSelect onSelect;

	public delegate void OnSelect (Gift gift);

	public ItemBox ()
	{
	}

	public override void DoInit ()
	{
		spriteIcon = GameTools.GetComponent<UISprite> (gameObject, SPRITE_ICON);
		labelDay = GameTools.GetComponent<UILabel> (gameObject, LABEL_DAY);

		GameTools.SetButton (gameObject, BUTTON_SELECT, OnButtonSelect);
	}

	public void Init (Gift gift, OnSelect os)
	{
		this.gift = gift;
		this.onSelect = os;
		Show ();
	}

	private void Show ()
	{
		spriteIcon.spriteName = gift.isGotBoxGift ? "Box_Open" : "Box_Close";
		labelDay.text = (gift.boxGiftDay + 1).ToString ();
	}

	private void OnButtonSelect ()
	{
		// A closed box is claimed only once the timeline day reaches the gift's zero-based day; it
		// is marked as got before SystemManager.GetGift runs, then redrawn open.
		if (!gift.isGotBoxGift) {
			if (DataManager.GetTimeLine ().day >= gift.boxGiftDay) {
				gift.isGotBoxGift = true;
				SystemManager.GetGift (gift, false);
				Show ();
			}
		}

		// The callback fires on every click, whether or not a claim happened.
		if (onSelect != null) {
			onSelect (gift);
		}
	}
}
