/// <summary>
/// Enemy kinds; the values are the GameConst.ENEMY_TYPE_* numbers and pick the prefab in EnemyManager.
/// </summary>
public enum EnemyType
{
    Private = 0,
    Sniper = 1,
    HMG = 2,
    RPG = 3,
    Grenade = 4,
    PrivateElite = 10,
    SniperElite = 11,
    HMGElite = 12,
    RPGElite = 13,
    GrenadeElite = 14,
    Boss1 = 20,
    Boss2 = 21,
    Boss3 = 22,
    HMG_MissionMove = 30,
    Private_MissionPatrol = 31,
    Private_MissionStranger = 32,
    Tank_MissionMove = 33,
    Tank_MissionPatrol = 34,
    Car_MissionPatrol = 35,
    Enemy36 = 36,
    Boss3_Guide = 37
}
