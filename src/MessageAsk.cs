/*
 * Init stores the two delegates, fills the large and small labels and each button's own child
 * label from its four strings, and wires both buttons. A button's handler runs Close from
 * MessageBasic before the stored delegate, so the delegate runs with the box already closing.
 */
using UnityEngine;

/// <summary>
/// Question box with two buttons; either one closes the box and then calls its delegate, if any.
/// </summary>
public class MessageAsk : MessageBasic
{
	public delegate void OnAccept();
	public delegate void OnCancel();

	private const string LABEL_LARGE = "Label_Large";
	private const string LABEL_SMALL = "Label_Small";
	private const string BUTTON_ACCEPT = "Button_Accept";
	private const string BUTTON_CANCEL = "Button_Cancel";
	/// <summary>
	/// This is appended to a button path to reach the label under that button, e.g.
	/// Button_Accept/Label.
	/// </summary>
	private const string LABEL = "/Label";

	private OnAccept onAccept;
	private OnCancel onCancel;

	public void Init(string largeText, string smallText, string accept, string cancel, OnAccept oa, OnCancel oc)
	{
		onAccept = oa;
		onCancel = oc;
		SetText(LABEL_LARGE, largeText);
		SetText(LABEL_SMALL, smallText);
		SetText(BUTTON_ACCEPT + LABEL, accept);
		SetText(BUTTON_CANCEL + LABEL, cancel);
		gameObject.SetButton(BUTTON_ACCEPT, OnButtonAccept);
		gameObject.SetButton(BUTTON_CANCEL, OnButtonCancel);
	}

	/// <summary>
	/// A path with no UILabel is skipped rather than failing, so a box without one of the labels
	/// still opens.
	/// </summary>
	private void SetText(string path, string text)
	{
		UILabel label = gameObject.GetComponent<UILabel>(path);
		if (label != null)
		{
			label.text = text;
		}
	}

	private void OnButtonAccept()
	{
		Close();
		if (onAccept != null)
		{
			onAccept();
		}
	}

	private void OnButtonCancel()
	{
		Close();
		if (onCancel != null)
		{
			onCancel();
		}
	}
}
