/*
 * Shows one gift slot. DoInit caches the selected mark, icon and count widgets, and Init fills
 * them from a Gift.
 */
using UnityEngine;

public class ItemGift : ItemBasic {

	private UISprite spriteSelected;
	private UISprite spriteIcon;

	private UILabel labelCount;

	public override void DoInit () {
		spriteSelected = GameTools.GetComponent<UISprite>(gameObject, "Sprite_Selected");
		spriteIcon = GameTools.GetComponent<UISprite> (gameObject, "Sprite_Icon");
		labelCount = GameTools.GetComponent<UILabel> (gameObject, "Label_Count");
	}

	public void Init(Gift gift){
		gameObject.name = SetNameByIndex (gift.day);
		// Every day up to and including today is marked, so day 3 with today 5 shows the mark and
		// day 6 does not.
		spriteSelected.gameObject.SetActive (gift.day <= gift.today);
		spriteIcon.spriteName = PropManager.GetGiftItemSpriteName (gift);
		labelCount.text = gift.count.ToString ();
	}

}
