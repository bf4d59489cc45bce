using UnityEngine;

/// <summary>
/// On every collider that takes damage (enemy head and body, player body, oil barrel): receives a hit
/// and passes its damage on to the owner.
/// </summary>
public class AS_BulletHiter : MonoBehaviour
{
    public void OnHit(Ray ray, RaycastHit hit, float damage, bool isCritical, bool isPlayer)
    {
        throw new System.NotImplementedException();
    }
}
