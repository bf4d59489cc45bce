using UnityEngine;

/// <summary>
/// The ray a gun fires along ("Bullets/RayHit", created by GunNew under its ray point or the player
/// camera): spreads each shot between SpreadMin and SpreadMax, damages what it hits through
/// AS_BulletHiter and reports every hit to the gun. An enemy's ray hits the player's body only when
/// EnemyManager.IsHit says so, and stops at the map's cover (LAYER_GAME_BG) on the way.
/// </summary>
public class RayEmitter : MonoBehaviour
{
    public delegate void OnHit(RaycastHit hit);

    private const float SPREAD_SCALE = 0.0005f;
    private const float RANGE = 1000f;

    private bool isEnemy;
    private bool isSniper;
    private float spreadMax;
    private float spreadMin;
    private float spreadDelayTime;
    private OnHit onHit;
    private RaycastHit hit;
    private float markTime;

    public void Init(bool isEnemy, bool isSniper, float spreadMax, float spreadMin, float spreadDelayTime, OnHit onHit)
    {
        this.isEnemy = isEnemy;
        this.isSniper = isSniper;
        this.spreadMax = spreadMax;
        this.spreadMin = spreadMin;
        this.spreadDelayTime = spreadDelayTime;
        this.onHit = onHit;
    }

    /// <summary>
    /// criticalHit is the chance in percent of a critical hit, which does GameConst.CRITICAL_HIT_MULT
    /// times the damage. Shots closer together than spreadDelayTime spread by spreadMax, else by
    /// spreadMin.
    /// </summary>
    public void Shoot(float criticalHit, float damage)
    {
        Ray ray;
        hit = new RaycastHit();
        if (isEnemy)
        {
            ray = new Ray(transform.position, PlayerManager.GetInstance().GetBodyPosition() - transform.position);
            if (EnemyManager.IsHit())
            {
                Physics.Raycast(ray, out hit, RANGE, 1 << GameConst.LAYER_PLAYER_BODY | 1 << GameConst.LAYER_GAME_BG);
            }
        }
        else
        {
            float spread = (Time.time - markTime < spreadDelayTime ? spreadMax : spreadMin) * SPREAD_SCALE;
            markTime = Time.time;
            Vector3 offset = transform.rotation * new Vector3(Random.Range(-spread, spread), Random.Range(-spread, spread), 0);
            ray = new Ray(transform.position, transform.forward + offset);
            Physics.Raycast(ray, out hit, RANGE, Physics.DefaultRaycastLayers & ~(1 << GameConst.LAYER_PLAYER_BODY));
        }
        if (hit.collider != null)
        {
            bool isCritical = Random.Range(0f, 100f) < criticalHit;
            AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter>();
            if (hiter != null)
            {
                hiter.OnHit(ray, hit, isCritical ? damage * GameConst.CRITICAL_HIT_MULT : damage, isCritical, !isEnemy);
            }
        }
        onHit(hit);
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

    /// <summary>
    /// The blood of the mission's last shot, once its kill-cam bullet has arrived.
    /// </summary>
    public void ShowParticleInSniperMapType()
    {
        if (hit.collider != null)
        {
            EnemyManager.CreateBloodEffect(hit.collider.gameObject);
        }
    }
}
