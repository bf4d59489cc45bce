using UnityEngine;

/// <summary>
/// Mouse-driven view turning; a stun kicks the view up (SelfDamageView).
/// </summary>
public class MouseLooking : MonoBehaviour
{
    public void Stun(float val)
    {
        throw new System.NotImplementedException();
    }
}
