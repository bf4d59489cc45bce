/*
 * A randomly placed, randomly rotated hit mark. Init picks one of four sprites and gives the alpha
 * tween a random delay of up to half a second. When the tween finishes, the callback fires and the
 * object destroys itself.
 */
using UnityEngine;

public class ItemHitView : ItemBasic {

	public delegate void OnEnd();
	private UISprite spriteIcon;
	private TweenAlpha tween;
	private OnEnd onEnd;

	public override void DoInit () {
		spriteIcon = transform.FindChild ("Sprite_Icon").GetComponent<UISprite> ();
		tween = GetComponent<TweenAlpha> ();
	}

	public void Init(OnEnd oe){
		onEnd = oe;
		transform.localPosition = new Vector3 (Random.Range(-300f, 300f), Random.Range(-300f, 300f), 0);
		// The integer Random.Range excludes its upper bound, giving HitView0 to HitView3.
		spriteIcon.spriteName = "HitView" + Random.Range (0, 4);
		spriteIcon.MakePixelPerfect ();
		// The integer overload yields whole degrees from 0 to 359.
		spriteIcon.transform.localRotation = Quaternion.Euler (0, 0, Random.Range(0, 360));
		tween.delay = Random.Range (0f, 0.5f);
		tween.AddOnFinished (OnFinished);
	}

	private void OnFinished(){
		if (onEnd != null) {
			onEnd ();
		}
		Destroy (gameObject);
	}
}
