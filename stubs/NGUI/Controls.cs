// Stand-in for NGUI (global namespace, as NGUI): only what the game's scripts use; see DESIGN.md.
// Event lists, buttons, toggles, sliders, key bindings and the camera, whose Tap does what a tap
// on an object does in NGUI.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback call) { callback = call; }
	public void Execute() => callback?.Invoke();

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null || callback == null) return null;
		foreach (EventDelegate d in list)
			if (d.callback == callback) return d;
		EventDelegate added = new EventDelegate(callback);
		list.Add(added);
		return added;
	}

	/// <summary>Runs each delegate that is still in the list when its turn comes.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray())
			if (list.Contains(d)) d.Execute();
	}
}

public class UIButton : UIWidgetContainer
{
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	bool interactive = true;

	/// <summary>Enabled, and its collider (if it has one) enabled; setting it switches the collider.</summary>
	public bool isEnabled
	{
		get { Collider c = collider; return enabled && interactive && (c == null || c.enabled); }
		set { Collider c = collider; if (c != null) c.enabled = value; else interactive = value; }
	}

	internal void Click()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

/// <summary>
/// Before its Start a toggle only records the starting value; Start applies it and reports it
/// through onChange (on or off), as NGUI does. Turning one on turns the others of its group off;
/// a grouped toggle cannot be turned off directly unless optionCanBeNone.
/// </summary>
public class UIToggle : UIWidgetContainer
{
	static readonly List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;
	public int group;
	public bool startsActive, optionCanBeNone;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool state, ready;

	public bool value
	{
		get => ready ? state : startsActive;
		set
		{
			if (!ready) startsActive = value;
			else if (group == 0 || value || optionCanBeNone) Set(value);
		}
	}

	internal static void ResetAll() { list.Clear(); current = null; }

	void OnEnable() => list.Add(this);
	void OnDisable() => list.Remove(this);

	void Start()
	{
		if (ready) return;
		ready = true;
		state = !startsActive;
		Set(startsActive);
	}

	void Set(bool on)
	{
		if (state == on) return;
		if (on && group != 0)
			foreach (UIToggle t in list.ToArray())
				if (t != this && t.group == group && t.ready && t.state) t.Set(false);
		state = on;
		UIToggle previous = current;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = previous; }
	}

	internal void Tap()
	{
		if (enabled) value = !value;
	}
}

public class UISlider : UIWidgetContainer
{
	[SerializeField] float current = 1f;
	public float value { get => current; set => current = Mathf.Clamp01(value); }
}

public class UIKeyBinding : MonoBehaviour { }

// A text field: the host's "type" command writes into value.
public class UIInput : UIWidgetContainer
{
	public string value = "";
}

public class UICamera : MonoBehaviour
{
	static readonly List<UICamera> list = new List<UICamera>();
	static Camera chosen, fallback;

	/// <summary>The camera UI events go through: as set, else the Camera beside the first enabled UICamera, else a spare one.</summary>
	public static Camera currentCamera
	{
		get
		{
			if (chosen) return chosen;
			foreach (UICamera u in list)
			{
				Camera c = u.GetComponent<Camera>();
				if (c) return c;
			}
			if (!fallback) fallback = new GameObject("UICamera", false).AddComponent<Camera>();
			return fallback;
		}
		set => chosen = value;
	}

	internal static void ResetAll() { list.Clear(); chosen = null; }

	void OnEnable() => list.Add(this);
	void OnDisable() => list.Remove(this);

	/// <summary>
	/// A tap on the object, as NGUI delivers it: nothing if it is inactive or its collider is off;
	/// else OnPress(true), OnPress(false), then the click: a UIToggle sets itself, a UIButton runs
	/// onClick, and every other script gets OnClick().
	/// </summary>
	public static void Tap(GameObject go)
	{
		if (!go || !go.activeInHierarchy) return;
		Collider col = go.GetComponent<Collider>();
		if (col != null && !col.enabled) return;
		foreach (bool pressed in new[] { true, false })
			foreach (Component c in go.GetComponents<MonoBehaviour>())
				Engine.Send(c, "OnPress", pressed);
		foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
		{
			if (c is UIToggle t) Engine.Guard(t.Tap);
			else if (c is UIButton b) Engine.Guard(b.Click);
			else Engine.Send(c, "OnClick");
		}
	}

	/// <summary>A finger put down on the object (true) or lifted (false): OnPress to the scripts on it, as in Tap, and no click.</summary>
	public static void Press(GameObject go, bool pressed)
	{
		if (!go || !go.activeInHierarchy) return;
		foreach (Component c in go.GetComponents<MonoBehaviour>())
			Engine.Send(c, "OnPress", pressed);
	}
}

/// <summary>NGUI's per-object event hook: a script on the object that hands its OnPress to onPress.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void BoolDelegate(GameObject go, bool state);
	public BoolDelegate onPress;

	public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();

	void OnPress(bool isPressed) => onPress?.Invoke(gameObject, isPressed);
}
