using UnityEngine;

/// <summary>
/// On the player camera: turns the view to a target (e.g. a boss coming in) over SOLO_TIME seconds;
/// while it turns, drag aiming is ignored.
/// </summary>
public class CameraSoloChecker : MonoBehaviour
{
    private const float SOLO_TIME = 1f;

    private static bool isMoving;

    private Transform gun;
    private Quaternion startRotation;
    private Quaternion targetRotation;
    private float markTime;

    public static bool IsMoving()
    {
        return isMoving;
    }

    public void LookTarget(GameObject target)
    {
        gun = GunHandler.GetInstance().transform;
        startRotation = gun.localRotation;
        targetRotation = Quaternion.Inverse(gun.parent.rotation) * Quaternion.LookRotation(target.transform.position - transform.position);
        markTime = Time.time;
        isMoving = true;
    }

    void Update()
    {
        if (isMoving)
        {
            float t = (Time.time - markTime) / SOLO_TIME;
            gun.localRotation = Quaternion.Lerp(startRotation, targetRotation, t);
            isMoving = t < 1f;
        }
    }

    void OnDestroy()
    {
        isMoving = false;
    }
}
