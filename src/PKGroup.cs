/// <summary>
/// PK score groups, in the order of the GameConst.PK_SCORE_* floors and PKLevelNames.
/// </summary>
public enum PKGroup
{
    Copper,
    Silver,
    Gold,
    Platinum
}
