using UnityEngine;

/// <summary>
/// Mouse-driven view turning; a stun kicks the view up (SelfDamageView), through the player's aim.
/// </summary>
public class MouseLooking : MonoBehaviour
{
    public void Stun(float val)
    {
        PlayerManager.GetInstance().Stun(val);
    }
}
