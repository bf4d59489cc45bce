using UnityEngine;

/// <summary>
/// The ray a gun fires along ("Bullets/RayHit", created by GunNew under its ray point or the player
/// camera): spreads each shot between SpreadMin and SpreadMax, damages what it hits through
/// AS_BulletHiter and reports every hit to the gun.
/// </summary>
public class RayEmitter : MonoBehaviour
{
    public delegate void OnHit(RaycastHit hit);

    private bool isEnemy;
    private bool isSniper;
    private float spreadMax;
    private float spreadMin;
    private float spreadDelayTime;
    private OnHit onHit;
    private RaycastHit hit;

    public void Init(bool isEnemy, bool isSniper, float spreadMax, float spreadMin, float spreadDelayTime, OnHit onHit)
    {
        this.isEnemy = isEnemy;
        this.isSniper = isSniper;
        this.spreadMax = spreadMax;
        this.spreadMin = spreadMin;
        this.spreadDelayTime = spreadDelayTime;
        this.onHit = onHit;
    }

    public void Shoot(float criticalHit, float damage)
    {
        throw new System.NotImplementedException();
    }

    /// <summary>
    /// What the last shot hit.
    /// </summary>
    public RaycastHit GetHit()
    {
        return hit;
    }

    /// <summary>
    /// What the ray points at now, without spread.
    /// </summary>
    public RaycastHit GetHitInfo()
    {
        RaycastHit info;
        Physics.Raycast(new Ray(transform.position, transform.forward), out info);
        return info;
    }

    public void ShowParticleInSniperMapType()
    {
        throw new System.NotImplementedException();
    }
}
