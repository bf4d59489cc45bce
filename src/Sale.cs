/// <summary>
/// 促销商品类
/// </summary>
public class Sale
{
	/// <summary>
	/// BuyFinish grants only the amount fields that match this type.
	/// </summary>
	public SaleType type;

	public int price;

	public int coin;
	public int gem;

	public int expSmall;
	public int expMiddle;

	public int grenade;
	public int support;
	public int blood;
}
