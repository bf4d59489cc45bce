using UnityEngine;

/// <summary>
/// "Help" box opened from the top bar; the text is in the prefab, the close button destroys it.
/// </summary>
public class MessageHelp : MessageBasic
{
	private const string BUTTON_CLOSE = "Button_Close";

	public void Init()
	{
		gameObject.SetButton(BUTTON_CLOSE, Close);
	}
}
