using UnityEngine;

/// <summary>
/// On every collider that takes damage (enemy head and body, player body, oil barrel): receives a hit
/// and passes its damage on to the owner: the player's shots to the Enemy above it (isHead on the
/// head collider), the enemies' shots to the PlayerBody beside it; an OilBarrel beside it explodes, a
/// practice target under a TargetGroup falls.
/// </summary>
public class AS_BulletHiter : MonoBehaviour
{
    public bool isHead;

    public void OnHit(Ray ray, RaycastHit hit, float damage, bool isCritical, bool isPlayer)
    {
        if (!isPlayer)
        {
            PlayerBody body = GetComponent<PlayerBody>();
            if (body != null)
            {
                body.ApplyDamage(damage);
            }
            return;
        }
        OilBarrel barrel = GetComponent<OilBarrel>();
        if (barrel != null)
        {
            barrel.Init();
            return;
        }
        for (Transform t = transform; t != null; t = t.parent)
        {
            Enemy enemy = t.GetComponent<Enemy>();
            if (enemy != null)
            {
                enemy.ApplyDamage(damage, isCritical, isHead);
                return;
            }
            TargetGroup group = t.GetComponent<TargetGroup>();
            if (group != null)
            {
                group.ShotDown(gameObject, isHead);
                return;
            }
        }
    }
}
