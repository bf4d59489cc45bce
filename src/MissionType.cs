/// <summary>
/// Daily mission kinds, in the row order of GameConst.missionTargetCount, missionInfo and missionReward.
/// </summary>
public enum MissionType
{
    LevelWin,
    KillEnemy,
    UpgradeLevelWeapon,
    UpgradeLevelArmor,
    BuyGem,
    GetGrenade,
    GetBlood,
    GetSupport,
    GetWeapon,
    HeadShot,
    UseGrenade,
    UseRevive,
    UseSupport,
    UseBlood,
    UpgradeQualityWeapon
}
