/// <summary>
/// Builds promotional offers with fixed contents for each SaleType, opens their windows through
/// UIManager, and grants them. Buy stores the chosen Sale in the static currentSale, adds the
/// caller's callback to onBuyFinish and at once calls BuyFinish. BuyFinish grants the amounts for
/// the sale type, runs and clears the callbacks, shows hints, logs the sale and refreshes sale and
/// equipment data. GetSale supplies the amounts, GetPayID maps a sale type to its payment id, and
/// IsShowSale gates the automatic offers on tutorial progress.
/// </summary>
public class SaleManager
{
    public delegate void OnBuyFinish();                         // 购买完成委托
    public static OnBuyFinish onBuyFinish;

    private static Sale currentSale;                            // 当前购买的商品

    public static bool IsShowSale()
    {
        // Offers appear only once guideStep reaches 100; a step of 99 hides them.
        return SystemManager.GetPlayerData().guideStep >= 100;
    }

    public static void Show(SaleType type)
    {
        var info = (SaleInfo)UIManager.LoadSale("Sale_Info", false);
        info.Init(GetSale(type));
    }

    public static void ShowFirst()
    {
        // All three checks must pass: the first sale has not been bought, IsShowSale is true, and
        // GameTools.IsRandom(0.5f) returns true.
        if (!SystemManager.GetPlayerData().isBuySaleFirst && IsShowSale() && GameTools.IsRandom(0.5f))
            Show(SaleType.First);
    }

    public static void ShowTimeLimit()
    {
        if(IsShowSale())
            Show(SaleType.TimeLimit);
    }

    public static void ShowGuideTryWeapon()
    {
        var window = (SaleGuideTryWeapon)UIManager.LoadSale("Sale_Guide_Try_Weapon", false);
        // The weapon offer opens without the IsShowSale check.
        window.Init(GetSale(SaleType.Weapon));
    }

    /// <summary>
    /// 购买
    /// </summary>
    /// <param name="sale"></param>
    /// <param name="obf"></param>
	public static void Buy(Sale sale,OnBuyFinish obf)
    {
        currentSale = sale;
        // += lets callbacks accumulate, but BuyFinish runs right away and then clears the
        // delegate, so a Buy normally fires only its own callback.
        onBuyFinish += obf;
        BuyFinish();   //1.72取消充值
    }

    /// <summary>
    /// 购买成功后的效果
    /// </summary>
	private static void BuyFinish()
	{
        // Amounts come from the Sale. GetSale leaves Weapon and unlisted types at zero, so a
        // Weapon sale grants only the two weapons fetched by id.
        switch(currentSale.type)
        {
            case SaleType.Currency:
            case SaleType.TimeLimit:
                SystemManager.AddCoin(currentSale.coin);
                SystemManager.AddGem(currentSale.gem);
                SystemManager.AddHint(HintType.Coin, currentSale.coin);
                SystemManager.AddHint(HintType.Gem, currentSale.gem);
                break;
            case SaleType.Exp:
                EquipmentManager.AddExpCard(ExpCardType.Small, currentSale.expSmall);
                EquipmentManager.AddExpCard(ExpCardType.Middle, currentSale.expMiddle);
                SystemManager.AddHint(HintType.SmallExpCard, currentSale.expSmall);
                SystemManager.AddHint(HintType.MiddleExpCard, currentSale.expMiddle);
                break;
            case SaleType.Prop:
                PropManager.AddProp(PropType.Grenade, currentSale.grenade);
                PropManager.AddProp(PropType.Support, currentSale.support);
                PropManager.AddProp(PropType.Blood, currentSale.blood);
                SystemManager.AddHint(HintType.Grenade, currentSale.grenade);
				SystemManager.AddHint(HintType.Support, currentSale.support);
                SystemManager.AddHint(HintType.Blood, currentSale.blood);
                break;
            case SaleType.Weapon:
                var p229R = EquipmentManager.GetWeapon(4);
                var mp5 = EquipmentManager.GetWeapon(22);
                // Ownership is set directly on the objects that EquipmentManager returns.
                p229R.isGot = true;
                mp5.isGot = true;
                SystemManager.AddHint(p229R);
                SystemManager.AddHint(mp5);
                break;
            case SaleType.First:
                PropManager.AddProp(PropType.Blood, currentSale.blood);
                SystemManager.AddCoin(currentSale.coin);
                SystemManager.AddGem(currentSale.gem);
                // Setting this flag stops ShowFirst from offering the first sale again.
                SystemManager.GetPlayerData().isBuySaleFirst = true;
                SystemManager.AddHint(HintType.Blood, currentSale.blood);
                SystemManager.AddHint(HintType.Coin, currentSale.coin);
                SystemManager.AddHint(HintType.Gem, currentSale.gem);
                break;
        }
        if (onBuyFinish != null)
        {
            onBuyFinish();
            // Clearing after the call keeps these callbacks from firing again on the next
            // purchase.
            onBuyFinish = null;
        }
        UIManager.ShowMessageHint();
        UmengManager.SaleEvent(currentSale.type);
        SystemManager.UpdateSale();
        SystemManager.UpdateEquipments();
	}

    private static Sale GetSale(SaleType type)
    {
        // Fields the switch does not set stay 0; for example, a Prop sale gives no coins or gems.
        var sale = new Sale();
        sale.type = type;
        switch (type)
        {
            case SaleType.Currency:
                sale.coin = 20000;
                sale.gem = 200;
                break;
            case SaleType.TimeLimit:
                sale.coin = 50000;
                sale.gem = 500;
                break;
            case SaleType.First:
                sale.coin = 5000;
                sale.gem = 100;
                sale.blood = 1;
                break;
            case SaleType.Prop:
                sale.blood = 3;
                sale.grenade = 3;
                sale.support = 3;
                break;
            case SaleType.Exp:
                sale.expMiddle = 5;
                sale.expSmall = 20;
                break;
        }
        return sale;
    }

    public static RaldabexPayObserver.PAY_IDS GetPayID(Sale sale)
    {
        // Unlisted sale types fall back to SALE_CURRENCY.
        RaldabexPayObserver.PAY_IDS id = RaldabexPayObserver.PAY_IDS.SALE_CURRENCY;
        switch(sale.type)
        {
            case SaleType.Currency:
                id = RaldabexPayObserver.PAY_IDS.SALE_CURRENCY;
                break;
            case SaleType.TimeLimit:
                id = RaldabexPayObserver.PAY_IDS.SALE_TIME_LIMIT;
                break;
            case SaleType.Exp:
                id = RaldabexPayObserver.PAY_IDS.SALE_EXP;
                break;
            case SaleType.First:
                id = RaldabexPayObserver.PAY_IDS.SALE_FIRST;
                break;
            case SaleType.Prop:
                id = RaldabexPayObserver.PAY_IDS.SALE_PROP;
                break;
            case SaleType.Weapon:
                id = RaldabexPayObserver.PAY_IDS.SALE_WEAPON;
                break;
        }
        return id;
    }
}
