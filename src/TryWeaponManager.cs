using UnityEngine;

/// <summary>
/// Try-weapon levels: lends a strong weapon for one level and then offers it for sale.
/// </summary>
public class TryWeaponManager : MonoBehaviour
{
	public static bool IsTry()
	{
		throw new System.NotImplementedException();
	}

	public static bool IsInTryMap()
	{
		throw new System.NotImplementedException();
	}

	public static Equipment GetWeapon()
	{
		throw new System.NotImplementedException();
	}

	public static void StepDone()
	{
		throw new System.NotImplementedException();
	}
}
