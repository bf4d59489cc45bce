using UnityEngine;

/// <summary>
/// Tells the player that a map (or, with a plain text, something else) has opened; the close
/// button destroys it.
/// </summary>
public class MessageMapOpen : MessageBasic
{
	private const string LABEL_TEXT = "Label_Text";
	private const string BUTTON_CLOSE = "Button_Close";

	public void Init(Map map)
	{
		Init(string.Format("{0} {1}-{2} is open", SystemManager.GetMapDifficultyText(map.difficulty), map.chapter + 1, map.progress + 1));
	}

	public void Init(string text)
	{
		gameObject.GetComponent<UILabel>(LABEL_TEXT).text = text;
		gameObject.SetButton(BUTTON_CLOSE, Close);
		UIManager.PlaySound(GameConst.SOUND_UI_LOCK_OPEN);
	}
}
