/// <summary>
/// Offer kinds shown by SaleManager.
/// </summary>
public enum SaleType
{
    First,
    TimeLimit,
    Currency,
    Exp,
    Prop,
    Weapon,
    OneKeyMax,
    AllLevelRewards
}
