/// <summary>
/// The three mission lists of the profile: daily, campaign and survival.
/// </summary>
public enum MissionMode
{
    Today,
    Map,
    Endless
}
