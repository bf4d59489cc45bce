using UnityEngine;

/// <summary>
/// Child of the player's GunHandler: while the player leaves the aim alone it turns the gun toward
/// the enemy nearest the crosshair; PlayerController tells it each frame whether it may.
/// </summary>
public class AutoAimChecker : MonoBehaviour
{
    public void Shot(bool isAuto)
    {
        throw new System.NotImplementedException();
    }
}
