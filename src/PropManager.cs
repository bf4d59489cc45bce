/*
 * Handles item use, purchases and rewards against the saved player data from SystemManager.
 * In-game use spends one owned item, or buys one with gems if none is owned, before applying its
 * effect through PlayerManager. Grants of any kind change counts or currency, check missions and
 * save. The level-gift flow builds six gifts from GameConst.levelGiftData into a static list,
 * picks one at random by cumulative thresholds, and tracks a consecutive-coin streak that removes
 * Coin from the draw after three in a row. The remaining methods map reward or gift types to
 * grants or sprite names and handle fixed gem purchases.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropManager
{
    public delegate void OnUsed(Equipment prop);                    // 使用道具事件委托
    /// <summary>
    /// Overwritten on every UsePropIngame call, so only the latest caller's callback fires.
    /// </summary>
    private static OnUsed onUsed;                                   // 使用道具事件
    private static Equipment currentProp;                           // 当前使用的道具

    #region 关卡战地赠礼

    /// <summary>
    /// Once levelGiftCoinSerialCount reaches this value, RandomGiftType starts its roll at the Coin
    /// threshold, so Coin cannot be drawn.
    /// </summary>
    private const int GET_LEVEL_GIFT_COIN_CYCLE = 3;                // 战地赠礼金币最大触发范围（1->n）
    /// <summary>
    /// Shared by GetLevelGifts, which rebuilds it, and AddAllLevelGift. It stays empty until the
    /// first GetLevelGifts call, so AddAllLevelGift before then grants no items.
    /// </summary>
    private static List<LevelGift> gifts = new List<LevelGift>();

    #endregion

    #region 奖励类

    /// <summary>
    /// GetRewards handles only this reward type and ignores all others.
    /// </summary>
    private const int REWARD_TYPE_PROP = 1;
    public const int REWARD_ID_GRENADE = 18;
    public const int REWARD_ID_BLOOD = 19;
    public const int REWARD_ID_SUPPOTR = 20;
    public const int REWARD_ID_COIN = 24;
    public const int REWARD_ID_GEM = 25;

    #endregion

    /// <summary>
    /// 游戏内使用道具(如果第一次没有次数有）
    /// </summary>
    public static void UsePropIngame(PropType index,OnUsed ou)
    {
        onUsed = ou;
        // GetProp returns null for an index missing from player data, and the count access below
        // then throws.
        Equipment prop = GetProp(index);

        // PK maps use items without spending or buying them. Elsewhere an owned item is spent, or
        // else one is bought with gems; if the purchase fails the method returns before any
        // effect, callback or save.
        if (GameConst.mapType != MapType.PK)
        {
            if (prop.count > 0)
                prop.count--;
            else
            {
                if (!BuyPropIngame(prop))                                // 如果不能购买新道具，直接返回
                    return;
            }
        }
        switch (index)
        {
            case PropType.Blood:
                // Heals half the configured player HP, e.g. 200 heals 100.
                PlayerManager.GetInstance().AddHP(GameConst.playerHP / 2);
                StatisticsManager.UseBloodVial();                       // 统计血瓶
                MissionManager.Check(MissionType.UseBlood, 1);
                break;
            case PropType.Grenade:
                PlayerManager.GetInstance().Grenade();
                StatisticsManager.AddGrenadeCount();                    // 统计手雷
                MissionManager.Check(MissionType.UseGrenade, 1);
                break;
            case PropType.Support:
                PlayerManager.GetInstance().Support();
                StatisticsManager.UseSupport();                         // 统计支援
                MissionManager.Check(MissionType.UseSupport, 1);
                break;
        }
        UmengManager.UseProp(index.ToString());
        if (onUsed != null)
            onUsed(prop);
        // Saves once after the effect and callback, which also stores the count change made above.
        SystemManager.UpdatePlayerData();
    }

    /// <summary>
    /// 游戏内购买道具
    /// </summary>
    private static bool BuyPropIngame(Equipment prop)
    {
        bool isSuccess = true;
        // Gems equal to the price are enough: a price of 10 with 10 gems succeeds and leaves 0. A
        // shortfall shows the shop prompt and spends nothing.
        if (SystemManager.GetGemCount() >= prop.ingameBuyPrice)                         // 如果购买大于等于道具价格，可购买
            SystemManager.MinusGem(prop.ingameBuyPrice);
        else
        {
            UIManager.ShowAsk("Diamondis not enough.Please recharge", string.Empty,
                                     "OK", "Cancel",
                                     UIManager.ShowCurrencyShop, null);               //提示宝石不足,跳转到宝石商店
            isSuccess = false;
        }
        return isSuccess;
    }

    /// <summary>
    /// 获得对应道具
    /// </summary>
    public static Equipment GetProp(PropType index)
    {
        // Linear search on the enum's integer value; the first match wins, and null is returned if
        // there is none.
        List<Equipment> props = SystemManager.GetPlayerData().props;
        for (int i = 0; i < props.Count; i++)
        {
            if (props[i].index == (int)index)
                return props[i];
        }
        return null;
    }

    /// <summary>
    /// 购买道具
    /// </summary>
    public static void AddProp(PropType index,int count)
    {
        Equipment prop = GetProp(index);
        // Neither the sign of count nor a missing prop is checked. The change is saved before the
        // matching mission check runs.
        prop.count += count;
        SystemManager.UpdatePlayerData();

        switch (index)
        {
            case PropType.Grenade:
                MissionManager.Check(MissionType.GetGrenade,count);
                break;
            case PropType.Blood:
                MissionManager.Check(MissionType.GetBlood,count);
                break;
            case PropType.Support:
                MissionManager.Check(MissionType.GetSupport,count);
                break;
        }
    }

    /// <summary>
	/// 购买货币
	/// </summary>
	public static void BuyCurrency(Currency currency)
	{
        // Grants the currency immediately; no payment step happens in this code.
        OnBuyCurrencyFinish(currency);                  //1.72版本去除充值内购商品
	}

	/// <summary> 
	/// 购买货币成功，获得货币
	/// </summary>
	private static void OnBuyCurrencyFinish(Currency currency)
	{
		// Only gem purchases advance the BuyGem mission; both branches post a hint, show it and
		// save.
		if (currency.isGem)		// 如果是宝石
        {
			SystemManager.AddGem(currency.value);
            MissionManager.Check(MissionType.BuyGem, 1);
            SystemManager.AddHint(HintType.Gem, currency.value);
        }
		else
        {
			SystemManager.AddCoin(currency.value);
            SystemManager.AddHint(HintType.Coin, currency.value);
        }
        UIManager.ShowMessageHint();                                        // 提示获得货币
        UmengManager.CurrentyEvent(currency.index);                         // 友盟统计
        SystemManager.UpdatePlayerData();
	}

    #region 战地赠礼

    /// <summary>
    /// 获得关卡赠礼（6种）
    /// </summary>
    /// <returns></returns>
    public static List<LevelGift> GetLevelGifts()
    {
        // A fresh list is built on each call, and then the gift whose type equals the random draw
        // is marked selected. The static list itself is returned, so AddAllLevelGift sees the same
        // objects.
        CreateLevelGifts();                                                                 // 生成赠礼数据
        int randomGiftIndex = (int)RandomGiftType();
        for (int i = 0; i < gifts.Count; i++)
        {
            if (gifts[i].type == randomGiftIndex)
                gifts[i].isSelected = true;
        }
        return gifts;
    }

    /// <summary>
    /// 增加玩家选择的关卡赠礼
    /// </summary>
    /// <param name="gift"></param>
    public static void AddSelectedGift(LevelGift gift)
    {
        AddLevelGift(gift);                                                                 // 增加对应数据
        MarkLevelGiftCount(gift);                                                           // 记录数据
        SystemManager.UpdatePlayerData();
        SystemManager.AddHint(gift.hintType, gift.count);
        GameUIManager.ShowMessageHint();
    }

    /// <summary>
    /// 生成关卡赠礼数据
    /// </summary>
    private static void CreateLevelGifts()
    {
        gifts = new List<LevelGift>();
        // List position i is built from column i of levelGiftData. RandomGiftType relies on
        // position matching the LevelGiftType value when it indexes gifts by the enum.
        for (int i = 0; i < 6; i++)
        {
            gifts.Add(new LevelGift(i,
				GameTools.String2Float(GameConst.levelGiftData[0, i]),
				GameTools.String2Int(GameConst.levelGiftData[1, i]),
				(HintType)GameTools.String2Int(GameConst.levelGiftData[3, i])));
		}
    }

    /// <summary>
    /// 获得战地赠礼的类型
    /// </summary>
    /// <returns></returns>
    private static LevelGiftType RandomGiftType()
    {
        LevelGiftType type = LevelGiftType.Coin;
        int probability;
        // Each gift's probability acts as a cumulative upper bound within 0..99. For thresholds
        // 40, 60, 70, 80, 90 and 100, a roll of 65 is at least 60 and below 70, so OneGrenade is
        // chosen. After a coin streak the roll starts at 40, which excludes Coin. A roll that
        // falls in no bucket keeps the Coin default.
        if (SystemManager.GetPlayerData().levelGiftCoinSerialCount >= GET_LEVEL_GIFT_COIN_CYCLE)
            probability = UnityEngine.Random.Range(gifts[(int)LevelGiftType.Coin].probability, 100);
        else
            probability = UnityEngine.Random.Range(0, 100);
        if (probability >= 0 && probability < gifts[(int)LevelGiftType.Coin].probability)
            type = LevelGiftType.Coin;
        else if (probability >= gifts[(int)LevelGiftType.Coin].probability
             && probability < gifts[(int)LevelGiftType.MiddleExpCard].probability)
            type = LevelGiftType.MiddleExpCard;
        else if (probability >= gifts[(int)LevelGiftType.MiddleExpCard].probability
             && probability < gifts[(int)LevelGiftType.OneGrenade].probability)
            type = LevelGiftType.OneGrenade;
        else if (probability >= gifts[(int)LevelGiftType.OneGrenade].probability
             && probability < gifts[(int)LevelGiftType.OneBlood].probability)
            type = LevelGiftType.OneBlood;
        else if (probability >= gifts[(int)LevelGiftType.OneBlood].probability
             && probability < gifts[(int)LevelGiftType.OneSupport].probability)
            type = LevelGiftType.OneSupport;
        else if (probability >= gifts[(int)LevelGiftType.OneSupport].probability
             && probability < gifts[(int)LevelGiftType.OneGem].probability)
            type = LevelGiftType.OneGem;
        return type;
    }

    /// <summary>
    /// 战地赠礼一次拿完
    /// </summary>
    public static void AddAllLevelGift()
    {
        for (int i = 0; i < gifts.Count; i++)
        {
            // Skips the gift marked selected by GetLevelGifts and grants all the others; one save
            // follows the loop.
            if (!gifts[i].isSelected)                                                                   // 添加玩家没有的部分
                AddLevelGift(gifts[i]);
        }
        SystemManager.UpdatePlayerData();
        // These hint amounts are fixed values and are not read from the gifts list.
        SystemManager.AddHint(HintType.Coin,60);
        SystemManager.AddHint(HintType.Gem, 40);
        SystemManager.AddHint(HintType.MiddleExpCard, 2, 1);
        SystemManager.AddHint(HintType.Blood, 1, 1);
        SystemManager.AddHint(HintType.Support, 1,1);
        SystemManager.AddHint(HintType.Grenade, 1, 1);
		GameUIManager.ShowMessageHint();
        UmengManager.SaleEvent(SaleType.AllLevelRewards);
    }

    /// <summary>
    /// 增加赠礼
    /// </summary>
    /// <param name="gift"></param>
    private static void AddLevelGift(LevelGift gift)
    {
        // gift.type is compared with LevelGiftType values cast to int, and an unmatched type
        // grants nothing. Prop gifts go through AddProp, which saves and checks missions on each
        // call.
        switch (gift.type)
        {
            case (int)LevelGiftType.Coin:
                SystemManager.AddCoin(gift.count);
                break;
            case (int)LevelGiftType.MiddleExpCard:
                EquipmentManager.AddExpCard(ExpCardType.Middle, gift.count);
                break;
            case (int)LevelGiftType.OneGrenade:
                AddProp(PropType.Grenade, gift.count);
                break;
            case (int)LevelGiftType.OneBlood:
                AddProp(PropType.Blood, gift.count);
                break;
            case (int)LevelGiftType.OneSupport:
                AddProp(PropType.Support, gift.count);
                break;
            case (int)LevelGiftType.OneGem:
                SystemManager.AddGem(gift.count);
                break;
        }
    }

    /// <summary>
    /// 记录关卡赠礼金币累计(金币赠礼最大触发次数3次)
    /// </summary>
    private static void MarkLevelGiftCount(LevelGift gift)
    {
        // Counts consecutive coin picks: coin, coin, coin gives 3, which removes Coin from the
        // next draw; any other pick resets the count to 0.
        if (gift.type == (int)LevelGiftType.Coin)
            SystemManager.GetPlayerData().levelGiftCoinSerialCount += 1;
        else
            SystemManager.GetPlayerData().levelGiftCoinSerialCount = 0;
    }

    #endregion

    #region 奖励

    /// <summary>
    /// 获得奖励
    /// </summary>
    /// <param name="type"></param>
    /// <param name="itemID"></param>
    /// <param name="count"></param>
    private static void GetRewards(int type, int itemID, int count)
    {
        // Only REWARD_TYPE_PROP is handled, and within it only the five item ids; any other type
        // or id is ignored.
        switch (type)
        {
            case REWARD_TYPE_PROP:
                switch (itemID)
                {
                    case PropManager.REWARD_ID_GRENADE:
                        PropManager.AddProp(PropType.Grenade, count);
                        break;
                    case PropManager.REWARD_ID_BLOOD:
                        PropManager.AddProp(PropType.Blood, count);
                        break;
                    case PropManager.REWARD_ID_SUPPOTR:
                        PropManager.AddProp(PropType.Support, count);
                        break;
                    case PropManager.REWARD_ID_COIN:
                        SystemManager.AddCoin(count);
                        break;
                    case PropManager.REWARD_ID_GEM:
                        SystemManager.AddGem(count);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// 增加奖励
    /// </summary>
    /// <param name="data"></param>
    public static void AddRewards(List<RewardsData> data)
    {
        for (int i = 0; i < data.Count; i++)
        {
            // Grants each entry in order and saves once after all of them, though AddProp also
            // saves for each prop entry.
            GetRewards(data[i].types, data[i].itemid, data[i].num);
        }
        SystemManager.UpdatePlayerData();
    }

    /// <summary>
    /// 根据物品类型获取名字
    /// </summary>
    /// <param name="gift"></param>
    public static string GetGiftItemSpriteName(Gift gift)
    {
        string name = string.Empty;
        // Types 5, 6 and any other unlisted value return an empty string.
        switch (gift.type)
        {
            case 0:
                name = "Item_Coin";
                break;
            case 1:
                name = "Item_Gem";
                break;
            case 2:
                name = "Item_Grenade";
                break;
            case 3:
                name = "Item_Blood";
                break;
            case 4:
                name = "Item_Support";
                break;
            case 7:
                name = "Exp";
                break;
        }
        return name;
    }

    public static string GetLevelSpriteName(LevelGiftType type)
    {
        string name = string.Empty;
        // An unlisted value returns an empty string.
        switch (type)
        {
            case LevelGiftType.Coin:
                name = "Item_Coin";
                break;
            case LevelGiftType.MiddleExpCard:
                name = "Exp";
                break;
            case LevelGiftType.OneGrenade:
                name = "Item_Grenade";
                break;
            case LevelGiftType.OneBlood:
                name = "Item_Blood";
                break;
            case LevelGiftType.OneSupport:
                name = "Item_Support";
                break;
            case LevelGiftType.OneGem:
                name = "Item_Gem";
                break;
        }
        return name;
    }

    #endregion

    #region 购买体力

    /// <summary>
    /// 购买体力
    /// </summary>
    /// <returns></returns>
    public static bool BuyPower()
    {
        bool isSuccess = false;
        // Fixed 50-gem cost: with exactly 50 gems the purchase succeeds and leaves 0. Only the
        // success path saves and logs the event.
        if (SystemManager.GetGemCount() >= 50)
        {
            SystemManager.MinusGem(50);
            SystemManager.BuyPowerCompleted();
            isSuccess = true;
            SystemManager.UpdatePlayerData();
            UmengManager.BuyEvent(OtherEventType.Power.ToString());
        }
        else
        {
            MessageAsk.OnAccept ac = UIManager.ShowCurrencyShop;
            MessageAsk.OnCancel ca = null;
            UIManager.ShowAsk("Diamondis not enough.Please recharge", string.Empty,
                                     "OK", "Cancel",
                                     ac, ca);               //提示宝石不足,跳转到宝石商店
            isSuccess = false;
        }
        return isSuccess;
    }

    public static bool IsHaveExpcards()
    {
        return SystemManager.GetPlayerData().expCards.Count>0;
    }

    #endregion

    public static void WatchVideoFinished()
    {
        // Fixed grant of 500 coins with a matching hint, followed by a save.
        SystemManager.AddCoin(500);
        SystemManager.AddHint(HintType.Coin,500);
        UIManager.ShowMessageHint();
        SystemManager.UpdatePlayerData();
    }

    public static void ReviewFinished()
    {
        SystemManager.AddGem(50);
        SystemManager.AddHint(HintType.Gem,50);
        UIManager.ShowMessageHint();
        SystemManager.UpdatePlayerData();
    }

}
