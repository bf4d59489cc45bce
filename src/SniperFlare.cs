using UnityEngine;

/// <summary>
/// The glint of an enemy sniper's scope ("Effects/Flare"), kept turned toward the player it aims at.
/// </summary>
public class SniperFlare : MonoBehaviour
{
    private GameObject target;

    public void Init(GameObject target)
    {
        this.target = target;
    }

    private void Update()
    {
        if (target != null)
        {
            transform.LookAt(target.transform);
        }
    }
}
