using UnityEngine;

/// <summary>
/// Short notice that drifts up and closes itself after SHOW_TIME seconds of real time, so it also
/// goes away while the game is paused.
/// </summary>
public class MessageFly : MessageBasic
{
	private const string LABEL_TEXT = "Label_Text";
	private const float SHOW_TIME = 1.5f;
	private const float SPEED = 40f;

	private float time;

	public void Init(string text)
	{
		gameObject.GetComponent<UILabel>(LABEL_TEXT).text = text;
		time = 0f;
	}

	void Update()
	{
		time += Time.unscaledDeltaTime;
		transform.localPosition += Vector3.up * SPEED * Time.unscaledDeltaTime;
		if (time >= SHOW_TIME)
		{
			Close();
		}
	}
}
