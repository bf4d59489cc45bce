/// <summary>
/// Star condition kinds, parsed by name from the LevelConst tables.
/// </summary>
public enum LevelConditionType
{
    KillAll,
    HeadShot,
    HP,
    Time,
    MultiKill
}
