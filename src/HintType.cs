/// <summary>
/// What a hint or gift hands out; the values are the item indices of GameConst.giftData and levelGiftData row 3.
/// </summary>
public enum HintType
{
    Coin = 0,
    Gem = 1,
    SmallExpCard = 2,
    MiddleExpCard = 3,
    Grenade = 5,
    Blood = 6,
    Support = 7
}
