using UnityEngine;

/// <summary>
/// An explosive round (grenade, rocket, air support): flies, explodes and damages what its BombChecker
/// finds in range; damage is GameConst.DAMAGE_GRENADE or DAMAGE_SUPPORT.
/// </summary>
public class Bomb : MonoBehaviour
{
    public delegate void OnExplode();

    /// <summary>
    /// Flies straight ahead.
    /// </summary>
    public void Init(float damage)
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// Turns to the target point and flies to it.
    /// </summary>
    public void InitAndLook(float damage, Vector3 target)
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// A thrown grenade: arcs from origin to target, then explodes and calls onExplode.
    /// </summary>
    public void Init(Vector3 origin, Vector3 target, float damage, OnExplode onExplode)
    {
        throw new System.NotImplementedException();
    }
}
