/*
 * Holds the player's saved state as public fields: currencies, equipped item indexes, guide
 * progress, unlock flags, mode statistics, and lists of owned equipment, upgrade parts, maps,
 * cards, missions and gifts. It has no behaviour; other code reads and writes the fields directly.
 * The controller, for example, reads sensitivity and guideStep.
 */
using System.Collections.Generic;

public class PlayerData
{
    public string name;
    public bool soundValue;
    /// <summary>
    /// The controller turns this into look speed as factor × 8 + 1.
    /// </summary>
    public float sensitivity;
    public int coinSingle = 0;
    public int coinDouble = 0;
    public int gemSingle = 0;
    public int gemDouble = 0;
    public float hp;
    public int mainWeaponIndex = 0;
    public int deputyWeaponIndex;
    public int armorIndex = 0;
    /// <summary>
    /// When this is 0 at level start, the controller shows the guide arrow instead of the direction
    /// arrow.
    /// </summary>
    public int guideStep;
    public int tryWeaponStep;

    public bool isBuySaleFirst = false;
    public bool isGotWeaponGift = false;
    public bool isGotSupportGift = false;
    public bool isGotArmorGift = false;
    public bool isEndlessModeUnlock = false;
    public bool isPKModeUnlock = false;

    public bool isHideReview = false;   // 应用被审核后,需隐藏游戏内的5星好评界面 

    public int pkWinCountIn5Days = 0; // 最近5天内的PK胜利总场次  
    public int pkWinCountInToday = 0; // 今天PK胜利次数  （每日：+PK_WIN_TIMES）

    public int waveCountInEndless = 0; // 无尽波数

    public int PKPoint = 0; // PK奖励宝箱中的积分    （胜利：+2，失败：+1）

    public int power = 0;   // 体力值       0-100
    public int minute = 0;  // 体力值倒计时 单位：分钟
   
    /// <summary>
    /// Starts with three entries, all 0.
    /// </summary>
    public int[] lastMapID = { 0, 0, 0 };

    public int levelGiftCoinSerialCount = 0; // 关卡奖励金币的连续获得次数
    public int intelligentEnemyCount = 0; // 智能敌人数量

    public List<int> saleGeneralWeapons = new List<int>();
    public List<int> saleAdvancedWeapons = new List<int>();
    public List<ExpCard> upgradeExpCards = new List<ExpCard>();

    public List<Equipment> weapons = new List<Equipment>();
    public List<Equipment> armors = new List<Equipment>();
    public List<Equipment> props = new List<Equipment>();
    public List<BuyProp> buyProps= new List<BuyProp>();

    public List<UpgradePart> weaponParts = new List<UpgradePart>();
    public List<UpgradePart> armorParts = new List<UpgradePart>();
    public List<UpgradePart> bodyParts = new List<UpgradePart>();
    /// <summary>
    /// Each entry is an array of Map, not a single map.
    /// </summary>
    public List<Map[]> maps = new List<Map[]>();

    public List<ExpCard> expCards = new List<ExpCard>();

    public List<Mission> todayMissions = new List<Mission>();
    public List<Mission> mapMissions = new List<Mission>();
    public List<Mission> endlessMissions = new List<Mission>();

    public List<Gift> BoxGifts = new List<Gift>();
}
