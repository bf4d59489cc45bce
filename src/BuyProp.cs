/// <summary>
/// Data for one purchasable prop: type, count, currency type, price and display text.
/// </summary>
public class BuyProp
{
    public int type;
    public int count;
    public int currencyType;
    public int price;
    public string name;
    public string desc;
    public string modelName;
}
