using UnityEngine;

/// <summary>
/// Runs the tutorial: the step number is kept in the profile (100 when the guide is done), and the
/// player's actions move it on.
/// </summary>
public class GuideManager : MonoBehaviour
{
	public const int GUIDE_FINISHED = 100;

	private static bool isGuiding;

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

	public static void StepContinue(float delay = 0f)
	{
		throw new System.NotImplementedException();
	}

	public static void StepDone(float delay = 0f)
	{
		throw new System.NotImplementedException();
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
