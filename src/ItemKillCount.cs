/*
 * A kill-count banner with a seven-second countdown slider. DoInit caches its widgets and starts
 * the banner hidden. Each Init reactivates it, shows the count, restarts the timer and replays the
 * tweens, playing the skull tween only for headshots. Update drains the slider and deactivates the
 * banner at zero, and every deactivation calls the reset callback.
 */
using UnityEngine;

public class ItemKillCount : ItemBasic {

	private const float LIFE_TIME =  7f;

	public delegate void OnReset();
	private UISprite spriteSkull;
	private UILabel labelCount;
	private UISlider sliderTime;
	private UITweener tweenSkull;
	private UITweener tweenCount;

	private float markTime;

	private OnReset onReset;

	public override void DoInit () {
		spriteSkull = GameTools.GetComponent<UISprite> (gameObject, "Sprite_Skull");
		labelCount = GameTools.GetComponent<UILabel> (gameObject, "Label_Count");
		sliderTime = GameTools.GetComponent<UISlider> (gameObject, "Slider_Time");
		tweenSkull = spriteSkull.gameObject.GetComponent<UITweener> ();
		tweenCount = labelCount.gameObject.GetComponent<UITweener> ();
		ResetTime ();
		// The OnDisable this triggers calls nothing yet, since onReset is only set by Init.
		gameObject.SetActive (false);
	}

	public void Init(int count, bool isHeadshot, OnReset os){
		gameObject.SetActive (true);
		this.onReset = os;
		labelCount.text = count.ToString ();
		spriteSkull.enabled = isHeadshot;
		ResetTime ();

		if (isHeadshot) {
			tweenSkull.ResetToBeginning ();
			tweenSkull.PlayForward ();
		}

		tweenCount.ResetToBeginning ();
		tweenCount.PlayForward ();
	}

	void Update(){
		// After 3.5 s the slider reads 0.5; Lerp clamps, so it reaches exactly 0 at 7 s.
		sliderTime.value = Mathf.Lerp (1, 0, (Time.time - markTime) / LIFE_TIME);

		if (sliderTime.value <= 0) {
			DestroyMyself ();
		}
	}

	private void ResetTime(){
		markTime = Time.time;
	}

	private void DestroyMyself(){
		gameObject.SetActive (false);
	}

	/// <summary>
	/// This runs on any disable, including a parent being hidden, not only when the timer runs out.
	/// </summary>
	void OnDisable(){
		if (onReset != null) {
			onReset ();
		}
	}
}
