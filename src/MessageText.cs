using UnityEngine;

/// <summary>
/// A line of text over the level (e.g. why a sniper mission failed) that closes itself after SHOW_TIME
/// seconds of real time, so it also goes away while the game is paused.
/// </summary>
public class MessageText : MessageBasic
{
	private const string LABEL_TEXT = "Label_Text";
	private const float SHOW_TIME = 2f;

	private float time;

	public void Init(string text)
	{
		gameObject.GetComponent<UILabel>(LABEL_TEXT).text = text;
		time = 0f;
	}

	void Update()
	{
		time += Time.unscaledDeltaTime;
		if (time >= SHOW_TIME)
		{
			Close();
		}
	}
}
