/// <summary>
/// Mission reward kinds, parsed by name from GameConst.missionReward; the names also build the icon sprite names.
/// </summary>
public enum MissionRewardType
{
    Coin,
    Gem,
    Blood,
    Grenade
}
