using UnityEngine;

/// <summary>
/// A visible bullet that GunNew spawns at the muzzle; it flies to the hit point, or straight on after a miss.
/// </summary>
public class Bullets : MonoBehaviour
{
    public void Init(Vector3 target, bool isEnemy)
    {
        throw new System.NotImplementedException();
    }

    public void Init()
    {
        throw new System.NotImplementedException();
    }
}
