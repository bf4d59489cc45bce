using UnityEngine;

/// <summary>
/// Try-weapon levels: lends a strong weapon for one level and then offers it for sale.
/// </summary>
public class TryWeaponManager : MonoBehaviour
{
	/// <summary>
	/// The weapon that the try maps lend is the main weapon of the weapon offer (SaleManager).
	/// </summary>
	private const int TRY_WEAPON_INDEX = 4;

	/// <summary>
	/// A trial is on in a try map while the lent weapon is not owned yet.
	/// </summary>
	public static bool IsTry()
	{
		return IsInTryMap() && !GetWeapon().isGot;
	}

	public static bool IsInTryMap()
	{
		return GameConst.mapType == MapType.Try;
	}

	public static Equipment GetWeapon()
	{
		return EquipmentManager.GetWeapon(TRY_WEAPON_INDEX);
	}

	/// <summary>
	/// Counts a finished try level and offers the weapon it lent; the main menu offers it until got.
	/// </summary>
	public static void StepDone()
	{
		SystemManager.GetPlayerData().tryWeaponStep++;
		if (!GetWeapon().isGot && !SystemManager.GetPlayerData().saleGeneralWeapons.Contains(TRY_WEAPON_INDEX))
		{
			SystemManager.GetPlayerData().saleGeneralWeapons.Add(TRY_WEAPON_INDEX);
		}
		SystemManager.UpdatePlayerData();
		if (!GetWeapon().isGot)
		{
			SaleManager.ShowGuideTryWeapon();
		}
	}
}
