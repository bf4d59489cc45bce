/// <summary>
/// Price unit named in the price-currency column of the equipment tables.
/// </summary>
public enum UnitType
{
    Gem
}
