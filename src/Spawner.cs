using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns enemies of each wave at its destinations (children Destination0, Destination1, … numbered
/// without gaps), made stronger by the multiples EnemyManager passes. Wave i brings
/// WaveEnemyCounts[i] enemies of the kind WaveEnemyTypes[i] (GameConst.ENEMY_TYPE_*).
/// </summary>
public class Spawner : MonoBehaviour
{
    public int[] WaveEnemyTypes = new int[0];
    public int[] WaveEnemyCounts = new int[0];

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

    /// <summary>
    /// Each enemy starts at the spawner and walks to the first destination nobody holds; when all
    /// are held the rest of the wave stays away.
    /// </summary>
    public void CreateEnemies(int waveIndex, int hpMultiple, int damageMultiple)
    {
        if (waveIndex >= WaveEnemyTypes.Length)
        {
            return;
        }
        for (int i = 0; i < WaveEnemyCounts[waveIndex]; i++)
        {
            Destination destination = destinations.Find(d => d.currentEnemy == null);
            if (destination == null)
            {
                break;
            }
            GameObject enemy = EnemyManager.GetInstance().LoadEnemy(WaveEnemyTypes[waveIndex]);
            enemy.transform.position = transform.position;
            enemy.GetComponent<Enemy>().Init(destination, hpMultiple, damageMultiple);
        }
    }
}
