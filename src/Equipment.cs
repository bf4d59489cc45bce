/// <summary>
/// Plain data record for one piece of equipment. Type and index identify it, and flags track
/// whether it is owned, unlocked, shown as unlocked or on sale. Int fields hold purchase, unlock,
/// in-game, gem and quality-upgrade prices. Floats hold weapon stats such as damage, accuracy
/// range, reload time and critical hit. The rest carry count, value, cooldown and sale details.
/// </summary>
public class Equipment
{
    public int type;
    public int index;
    public int quality;
    public int level;
    public int exp;
    public bool isGot;
    public bool isUnlock;
    public bool isShowUnlock;
    public bool isAdvancedSale;
    public string showName;
    public string modelName;
    public int price;
    public int unlockPrice;
    public int ingameBuyPrice;
    public int buyPriceGem;
    public bool isGemItem;
    public int upgradeQualityPrice;
    public int partsCount;
    public float bulletCount;
    public float damage;
    public float accurateMax;
    public float accurateMin;
    public float spreadDelayTime;
    public float criticalHit;
    public float reloadTime;
    public float score;
    public float addHp;
    public string info;
    public int count;
    public float value;
    public float CDTime;
    public int saleType;
    public string saleInfo;
    public int saleIndex;
}
