using UnityEngine;

/// <summary>
/// One enemy in a level, spawned by a Spawner at a Destination; enemyType is its GameConst.ENEMY_TYPE_*
/// number, and mission enemies of sniper maps carry their mission role.
/// </summary>
public class Enemy : MonoBehaviour
{
    public enum EnemyStatus
    {
        Idle,
        Move,
        Shoot,
        Hide,
        Show,
        Grenade,
        Reload,
        Died
    }

    public int enemyType;
    public EnemyMissionType enemyMissionType;

    public bool isMissionType
    {
        get { return enemyMissionType != EnemyMissionType.None; }
    }

    public void ChangeStatus(EnemyStatus status)
    {
        throw new System.NotImplementedException();
    }
}
