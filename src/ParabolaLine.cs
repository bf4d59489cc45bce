using UnityEngine;

/// <summary>
/// The aiming arc shown while a grenade is being thrown ("Effects/ParabolaLine"): from the player's
/// hand to where the gun points, the arc the grenade will fly.
/// </summary>
public class ParabolaLine : MonoBehaviour
{
    private const int POINT_COUNT = 20;

    private LineRenderer line;
    private bool isStop;

    void Awake()
    {
        line = GetComponent<LineRenderer>();
    }

    void Update()
    {
        if (isStop)
        {
            return;
        }
        PlayerController player = PlayerManager.GetInstance().GetPlayer();
        Vector3 origin = player.handModelParent.transform.position;
        Vector3 target = player.GetGunHandler().GetCurrentGun().GetRayEmitter().GetHitInfo().point;
        for (int i = 0; i < POINT_COUNT; i++)
        {
            line.SetPosition(i, Bomb.GetPoint(origin, target, Bomb.THROW_HEIGHT, (float)i / (POINT_COUNT - 1)));
        }
    }

    /// <summary>
    /// Freezes the arc once the grenade has left the hand.
    /// </summary>
    public void Stop()
    {
        isStop = true;
    }
}
