/// <summary>
/// Role of an enemy in a sniper mission: the mission types of EnemyType move, patrol or are strangers
/// who must be left alive (EnemyManager.MissionResult_Invoke).
/// </summary>
public enum EnemyMissionType
{
    None,
    Move,
    Patrol,
    Stranger
}
