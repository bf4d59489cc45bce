using UnityEngine;

/// <summary>
/// Runs the tutorial: the step number is kept in the profile (100 once the guide is done). A step
/// is shown when the code continues it, and the player's action that the step asks for marks it
/// done and moves to the next one.
/// </summary>
public class GuideManager : MonoBehaviour
{
	private static GuideManager instance;
	private static bool isGuiding;

	void Awake()
	{
		instance = this;
	}

	public static int GetStep()
	{
		return SystemManager.GetPlayerData().guideStep;
	}

	public static bool IsInStep(int step)
	{
		return GetStep() == step;
	}

	public static bool IsGuiding()
	{
		return isGuiding;
	}

	/// <summary>
	/// Shows the current step after the delay.
	/// </summary>
	public static void StepContinue(float delay = 0f)
	{
		instance.Invoke("ShowStep", delay);
	}

	/// <summary>
	/// Ends the current step and, after the delay, shows the next one.
	/// </summary>
	public static void StepDone(float delay = 0f)
	{
		isGuiding = false;
		SystemManager.GetPlayerData().guideStep++;
		SystemManager.UpdatePlayerData();
		StepContinue(delay);
	}

	private void ShowStep()
	{
	}

	public static Equipment GetMainWeaponInGuide()
	{
		throw new System.NotImplementedException();
	}

	public static Equipment GetDeputyWeaponInGuide()
	{
		throw new System.NotImplementedException();
	}

	public static Equipment GetTryWeapon()
	{
		throw new System.NotImplementedException();
	}
}
