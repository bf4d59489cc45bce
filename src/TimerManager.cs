using UnityEngine;

/// <summary>
/// Counts the power timer down once a minute: every POWER_RECOVER_MINUTE minutes power gains a
/// point, up to GameConst.POWER_MAX. Listeners hear of each tick.
/// </summary>
public class TimerManager : MonoBehaviour
{
	public delegate void OnUpdateTimer();

	public OnUpdateTimer onUpdateTimer;

	private const int POWER_RECOVER_MINUTE = 5;
	private const float MINUTE = 60f;

	private static TimerManager instance;
	private float elapsed;

	public static TimerManager GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		elapsed += Time.unscaledDeltaTime;
		if (elapsed < MINUTE)
		{
			return;
		}
		elapsed -= MINUTE;
		PlayerData playerData = SystemManager.GetPlayerData();
		if (playerData.power < GameConst.POWER_MAX)
		{
			if (playerData.minute <= 0)
			{
				playerData.minute = POWER_RECOVER_MINUTE;
			}
			playerData.minute--;
			if (playerData.minute == 0)
			{
				playerData.power++;
			}
			SystemManager.UpdatePlayerData();
		}
		if (onUpdateTimer != null)
		{
			onUpdateTimer();
		}
	}
}
