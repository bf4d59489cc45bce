using UnityEngine;

/// <summary>
/// The aiming arc shown while a grenade is being thrown ("Effects/ParabolaLine").
/// </summary>
public class ParabolaLine : MonoBehaviour
{
    /// <summary>
    /// Freezes the arc once the grenade has left the hand.
    /// </summary>
    public void Stop()
    {
        throw new System.NotImplementedException();
    }
}
