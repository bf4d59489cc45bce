/// <summary>
/// Level-finish gifts, in the column order of GameConst.levelGiftData.
/// </summary>
public enum LevelGiftType
{
    Coin,
    MiddleExpCard,
    OneGrenade,
    OneBlood,
    OneSupport,
    OneGem
}
