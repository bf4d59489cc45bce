/// <summary>
/// Plain record for one currency entry: its index, value, price, and whether it counts as a gem.
/// </summary>
public class Currency
{
    public int index;
    public int value;
    public int price;
    public bool isGem;

    public Currency()
    {

    }
    public Currency(int index, int value, int price, bool isGem)
    {
        this.index = index;
        this.value = value;
        this.price = price;
        this.isGem = isGem;
    }
}
