// Stand-in for the payment SDK's observer (RaldabexPayObserver): only the product ids the game
// names; no payment can be made here.
public class RaldabexPayObserver
{
	public enum PAY_IDS
	{
		SALE_CURRENCY,
		SALE_TIME_LIMIT,
		SALE_EXP,
		SALE_FIRST,
		SALE_PROP,
		SALE_WEAPON
	}
}
