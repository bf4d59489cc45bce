/// <summary>
/// Currency a BuyProp price is paid in.
/// </summary>
public enum CurrencyType
{
    COIN = 1,
    GEM = 2
}
