using UnityEngine;

/// <summary>
/// A visible bullet that GunNew spawns at the muzzle; it flies to the hit point at
/// GameConst.BULLET_VELOCITY, or straight on for LIFE_TIME after a miss.
/// </summary>
public class Bullets : MonoBehaviour
{
    private const float LIFE_TIME = 1f;

    private Vector3 target;

    public void Init(Vector3 target, bool isEnemy)
    {
        this.target = target;
        transform.LookAt(target);
        Destroy(gameObject, Vector3.Distance(transform.position, target) / GameConst.BULLET_VELOCITY);
    }

    public void Init()
    {
        target = transform.position + transform.forward * GameConst.BULLET_VELOCITY * LIFE_TIME;
        Destroy(gameObject, LIFE_TIME);
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target, GameConst.BULLET_VELOCITY * Time.deltaTime);
    }
}
