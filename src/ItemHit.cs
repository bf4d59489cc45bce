/*
 * Shows a hit or headshot text sprite, chosen by the flag given to Init, and destroys its
 * GameObject one second after Init.
 */
using UnityEngine;

public class ItemHit : ItemBasic {

	private UISprite spriteText;

	private bool isHeadshot;

	public override void DoInit () {
		spriteText = GameTools.GetComponent<UISprite> (gameObject, "Sprite_Text");
	}

	public void Init(bool isHeadshot){
		this.isHeadshot = isHeadshot;
		Show ();
		Destroy (gameObject, 1f);
	}

	private void Show(){
		SetSpriteName (spriteText, isHeadshot ? "Hit_Headshot" : "Hit_Shot");
	}
}
