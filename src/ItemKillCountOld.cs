/*
 * An older kill-count banner showing up to six arrow sprites, a headshot skull and fade and scale
 * tweens. Init shows one arrow per kill, replays both tweens and schedules destruction three
 * seconds later, and calling Init again restarts that timer. Destroying the object calls the reset
 * callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemKillCountOld : ItemBasic {

	private const int KILL_COUNT = 6;
	private const float LIFE_TIME = 3f;

	public delegate void OnReset();
	private TweenAlpha tweenAlpha;
	private TweenScale tweenScale;

	private UISprite spriteSkull;
	private List<UISprite> spriteArrows = new List<UISprite>();

	private OnReset onReset;

	public override void DoInit () {
		tweenAlpha = GetComponent<TweenAlpha> ();
		tweenScale = GetComponent<TweenScale> ();

		spriteSkull = GameTools.GetComponent<UISprite> (gameObject, "Sprite_Skull");

		for(int i = 0; i < KILL_COUNT; i++){
			// Children must be named Arrows/Sprite_0 through Arrows/Sprite_5.
			Transform t = transform.FindChild ("Arrows/Sprite_" + i);
			spriteArrows.Add (t.GetComponent<UISprite> ());
			t.gameObject.SetActive (false);
		}
	}

	public void Init(int count, bool isHeadShot, OnReset os){
		this.onReset = os;

		for(int i = 0; i < KILL_COUNT; i++){
			// A count of 2 shows arrows 0 and 1; any count above six shows all six.
			spriteArrows [i].gameObject.SetActive (i < count);
		}

		spriteSkull.gameObject.SetActive (isHeadShot);

		// The sprite's alpha is zeroed before the tween restarts, so the banner begins fully
		// transparent.
		tweenAlpha.GetComponent<UISprite>().alpha = 0;
		tweenAlpha.ResetToBeginning ();
		tweenAlpha.PlayForward ();

		tweenScale.ResetToBeginning ();
		tweenScale.PlayForward ();

		CancelInvoke ("DestroyMyself");
		Invoke ("DestroyMyself", LIFE_TIME);
	}

	private void DestroyMyself(){
		Destroy (gameObject);
	}

	void OnDestroy(){
		if (onReset != null) {
			onReset ();
		}
	}
}
