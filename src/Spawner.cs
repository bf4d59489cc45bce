using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns enemies of each wave at its destinations (children Destination0, Destination1, … numbered
/// without gaps), made stronger by the multiples EnemyManager passes.
/// </summary>
public class Spawner : MonoBehaviour
{
    private List<Destination> destinations = new List<Destination>();

    private void Awake()
    {
        for (int i = 0; ; i++)
        {
            Transform point = transform.FindChild("Destination" + i);
            if (point == null)
            {
                break;
            }
            destinations.Add(point.GetComponent<Destination>());
        }
    }

    public List<Destination> GetDestinations()
    {
        return destinations;
    }

    public void CreateEnemies(int waveIndex, int hpMultiple, int damageMultiple)
    {
        throw new System.NotImplementedException();
    }
}
