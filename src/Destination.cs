using UnityEngine;

/// <summary>
/// A point on the map that a player or an enemy stands at: its transform gives position and facing,
/// hideType the pose taken there, currentEnemy the enemy now holding it.
/// </summary>
public class Destination : MonoBehaviour
{
    public HideType hideType;

    [HideInInspector]
    public Enemy currentEnemy;
}
