// Stand-in for NGUI (global namespace, as NGUI): only what the game's scripts use; see DESIGN.md.
// Tweens and the typewriter run over frames (on unscaled time, as NGUI's do by default) and then
// fire onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }
	public Style style;
	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
	public float delay, duration = 1f;
	public bool ignoreTimeScale = true;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;
	int direction = 1;
	bool begun;
	float waited;

	public void PlayForward() { direction = 1; enabled = true; }

	/// <summary>Back to the start of the current direction; the delay counts again.</summary>
	public void ResetToBeginning()
	{
		begun = false;
		factor = direction > 0 ? 0f : 1f;
		Sample();
	}

	public void AddOnFinished(EventDelegate.Callback callback) => EventDelegate.Add(onFinished, callback);

	void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!begun) { begun = true; waited = 0f; }
		if (waited < delay) { waited += dt; if (waited < delay) return; dt = waited - delay; }
		factor += duration > 0f ? dt / duration * direction : direction;
		if (style == Style.Loop && (factor > 1f || factor < 0f)) factor -= (float)System.Math.Floor(factor);
		else if (style == Style.PingPong && (factor > 1f || factor < 0f))
		{
			factor = factor > 1f ? 2f - factor : -factor;
			direction = -direction;
		}
		if (style == Style.Once && (factor >= 1f || factor <= 0f))
		{
			factor = Mathf.Clamp01(factor);
			Sample();
			enabled = false;
			EventDelegate.Execute(onFinished);
			return;
		}
		Sample();
	}

	void Sample() => OnUpdate(animationCurve != null ? animationCurve.Evaluate(factor) : factor);

	protected abstract void OnUpdate(float v);
}

/// <summary>Fades the UIWidget (or else the UIPanel) on its object.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void OnUpdate(float v)
	{
		float a = from + (to - from) * v;
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = a;
		else { UIPanel p = GetComponent<UIPanel>(); if (p != null) p.alpha = a; }
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float v) => transform.localPosition = from + (to - from) * v;
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void OnUpdate(float v) => transform.localScale = from + (to - from) * v;
}

/// <summary>
/// Types its UILabel's text out at charsPerSecond (unscaled time). It starts again whenever it is
/// enabled or ResetToBeginning is called, taking the label's text at its next update; Finish shows
/// the whole text at once. onFinished fires when the text is complete.
/// </summary>
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	UILabel label;
	string full = "";
	float typed;
	bool active, pending;

	public bool isActive => active;

	void OnEnable() { active = true; pending = true; }

	public void ResetToBeginning() { active = true; pending = true; }

	void Update()
	{
		if (!active) return;
		if (pending) Capture();
		typed += charsPerSecond * Time.unscaledDeltaTime;
		int n = Mathf.Min(full.Length, (int)typed);
		if (label != null) label.text = full.Substring(0, n);
		if (n >= full.Length) Finish();
	}

	void Capture()
	{
		label = GetComponent<UILabel>();
		full = label != null ? label.text ?? "" : "";
		typed = 0f;
		pending = false;
		if (label != null) label.text = "";
	}

	public void Finish()
	{
		if (!active) return;
		if (pending) Capture();
		active = false;
		if (label != null) label.text = full;
		EventDelegate.Execute(onFinished);
	}
}
