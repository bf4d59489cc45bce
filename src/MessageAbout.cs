using UnityEngine;

/// <summary>
/// "About" box opened from the top bar; the text is in the prefab, the close button destroys it.
/// </summary>
public class MessageAbout : MessageBasic
{
	private const string BUTTON_CLOSE = "Button_Close";

	public void Init()
	{
		gameObject.SetButton(BUTTON_CLOSE, Close);
	}
}
