using UnityEngine;

/// <summary>
/// On the player camera: turns the view to a target (e.g. a boss coming in); while it turns, drag
/// aiming is ignored.
/// </summary>
public class CameraSoloChecker : MonoBehaviour
{
    private static bool isMoving;

    public static bool IsMoving()
    {
        return isMoving;
    }

    public void LookTarget(GameObject target)
    {
        throw new System.NotImplementedException();
    }
}
