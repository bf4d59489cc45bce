using UnityEngine;

/// <summary>
/// "Boss coming" warning over the level; it closes itself after SHOW_TIME seconds of real time.
/// </summary>
public class MessageBossWarning : MessageBasic
{
	private const float SHOW_TIME = 3f;

	private float time;

	public void Init()
	{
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
