using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An explosive round (grenade, rocket, air support): flies, explodes and damages what its BombChecker
/// finds in range; damage is GameConst.DAMAGE_GRENADE or DAMAGE_SUPPORT.
/// </summary>
public class Bomb : MonoBehaviour
{
    public delegate void OnExplode();

    public const float THROW_HEIGHT = 3f;
    private const string BOMB_CHECKER = "BombChecker";
    private const float THROW_TIME = 1f;
    private const float LIFE_TIME = 3f;

    public bool isEnemy;
    public float Speed = 40f;
    public GameObject ExplosionEffect;

    private float damage;
    private Vector3 origin;
    private Vector3 target;
    private float height;
    private float flyTime;
    private float markTime;
    private bool isFlying;
    private OnExplode onExplode;

    /// <summary>
    /// Flies straight ahead.
    /// </summary>
    public void Init(float damage)
    {
        RaycastHit hit;
        Ray ray = new Ray(transform.position, transform.forward);
        bool isHit = Physics.Raycast(ray, out hit, Speed * LIFE_TIME, Physics.DefaultRaycastLayers & ~(1 << GameConst.LAYER_PLAYER_BODY));
        Fly(transform.position, isHit ? hit.point : ray.GetPoint(Speed * LIFE_TIME), damage, 0f, null);
    }

    /// <summary>
    /// Turns to the target point and flies to it.
    /// </summary>
    public void InitAndLook(float damage, Vector3 target)
    {
        transform.LookAt(target);
        Fly(transform.position, target, damage, 0f, null);
    }

    /// <summary>
    /// A thrown grenade: arcs from origin to target, then explodes and calls onExplode.
    /// </summary>
    public void Init(Vector3 origin, Vector3 target, float damage, OnExplode onExplode)
    {
        Fly(origin, target, damage, THROW_HEIGHT, onExplode);
    }

    /// <summary>
    /// A point of the arc from origin to target that rises height at its middle; t runs from 0 to 1.
    /// </summary>
    public static Vector3 GetPoint(Vector3 origin, Vector3 target, float height, float t)
    {
        return Vector3.Lerp(origin, target, t) + Vector3.up * height * 4f * t * (1f - t);
    }

    private void Fly(Vector3 origin, Vector3 target, float damage, float height, OnExplode onExplode)
    {
        this.origin = origin;
        this.target = target;
        this.damage = damage;
        this.height = height;
        this.onExplode = onExplode;
        flyTime = height > 0 ? THROW_TIME : Vector3.Distance(origin, target) / Speed;
        markTime = Time.time;
        isFlying = true;
    }

    void Update()
    {
        if (!isFlying)
        {
            return;
        }
        float t = flyTime > 0 ? (Time.time - markTime) / flyTime : 1f;
        transform.position = GetPoint(origin, target, height, Mathf.Clamp01(t));
        if (t >= 1f)
        {
            Explode();
        }
    }

    private void Explode()
    {
        isFlying = false;
        if (ExplosionEffect != null)
        {
            Destroy(GameTools.Create(ExplosionEffect, transform.position, Quaternion.identity, null), 5f);
        }
        GameTools.GetComponent<BombChecker>(gameObject, BOMB_CHECKER).Init(isEnemy, OnBombResult);
        CameraController.Shake();
        if (onExplode != null)
        {
            onExplode();
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Each body in range takes the damage once: a blast is no head shot.
    /// </summary>
    private void OnBombResult(List<GameObject> items)
    {
        for (int i = 0; i < items.Count; i++)
        {
            AS_BulletHiter hiter = items[i].GetComponent<AS_BulletHiter>();
            if (hiter != null && !hiter.isHead)
            {
                Ray ray = new Ray(transform.position, items[i].transform.position - transform.position);
                hiter.OnHit(ray, new RaycastHit(), damage, false, !isEnemy);
            }
        }
    }
}
