using UnityEngine;

/// <summary>
/// Child of the player's GunHandler: while the player leaves the aim alone it turns the gun toward
/// the enemy nearest the crosshair; PlayerController tells it each frame whether it may.
/// </summary>
public class AutoAimChecker : MonoBehaviour
{
    private const float SPEED = 5f;

    public void Shot(bool isAuto)
    {
        if (!isAuto)
        {
            return;
        }
        Transform gun = transform.parent;
        Vector3 origin = GunHandler.GetInstance().GetCurrentGun().GetRayEmitter().transform.position;
        Enemy target = null;
        float best = -2f;
        foreach (Enemy enemy in Enemy.GetEnemies())
        {
            float dot = Vector3.Dot(gun.forward, (enemy.GetAimPoint() - origin).normalized);
            if (dot > best)
            {
                best = dot;
                target = enemy;
            }
        }
        if (target != null)
        {
            Quaternion look = Quaternion.Inverse(gun.parent.rotation) * Quaternion.LookRotation(target.GetAimPoint() - origin);
            gun.localRotation = Quaternion.Lerp(gun.localRotation, look, SPEED * Time.deltaTime);
        }
    }
}
