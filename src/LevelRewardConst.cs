/*
 * Maps a stage and its difficulty to a MapReward by looking up a row of four text cells in one of
 * three tables and parsing each cell back into numbers. GetLevelReward calls GetInfo to pick the
 * row. It then calls Info2Currency for the coin and gem cells, Info2ExpCard for the card cell and
 * Info2UpgradePart for the part cell. The parsers depend on the table text keeping a fixed shape,
 * a known title followed by digits. For that reason, the title constants are shared by the tables
 * and the parsing code and must stay in step.
 */
using UnityEngine;



/// <summary>
/// Holds only static data and static methods, so nothing here keeps per-instance state.
/// </summary>
public class LevelRewardConst
{

    /// <summary>
    /// Display texts with format placeholders: EXPLAIN_EXPCARD and EXPLAIN_UPGRADE_PART each take
    /// two arguments, and EXPLAIN_COIN takes none.
    /// </summary>
    public const string EXPLAIN_COIN = "强化装备所需要的常规货币。";
    public const string EXPLAIN_EXPCARD = "{0}型经验牌，为武器升级提供{1}量经验。";
    public const string EXPLAIN_UPGRADE_PART = "{0}进阶到{1}品质所需要的材料。";

    /// <summary>
    /// Column positions inside every table row. Each row lists coin, gem, experience card and
    /// upgrade part in this order, and GetLevelReward reads the cells through these indexes, so
    /// reordering row entries means changing these values too.
    /// </summary>
    public const int INDEX_COIN = 0;
    public const int INDEX_GEM = 1;
    public const int INDEX_EXPCARD = 2;
    public const int INDEX_PART = 3;

    /// <summary>
    /// These prefixes are written into the table text and searched for again by the parsers.
    /// Info2Currency strips TITLE_COIN or TITLE_GEM from the start of a cell, and Info2ExpCard
    /// looks for the one-character size titles, so changing a title changes both the stored text
    /// and what the parsers match.
    /// </summary>
    public const string TITLE_COIN = "金币";
    public const string TITLE_GEM = "钻石";
    public const string TITLE_SMALL = "小";
    public const string TITLE_MIDDLE = "中";
    public const string TITLE_LARGE = "大";

    /// <summary>
    /// Three size labels built from the same title constants, in the same order as the Small,
    /// Middle and Large branches of Info2ExpCard.
    /// </summary>
    public static string[] EXPCARD_TYPE = new string[] { TITLE_SMALL, TITLE_MIDDLE, TITLE_LARGE };
    public static string[] EXPCARD_COUNT = new string[] { "少", "中", "大" };

    /// <summary>
    /// Two part categories and three qualities, in the order of the numbers Info2UpgradePart
    /// produces: 0 for weapon parts and 1 for armor, and quality 0 to 2.
    /// </summary>
    public static string[] UPGRADE_PART_TYPE = new string[] { "武器", "护甲" };
    public static string[] UPGRADE_PART_QUALITY = new string[] { "绿色（20级）", "蓝色（30级）", "紫色（45级）" };

    /// <summary>
    /// Normal-difficulty rewards, one row per stage index, 35 rows in all. Rows come in groups of
    /// six, and the last row of each group pays more than the five before it (for example 400 coins
    /// against 200 in the first group); the final group has five rows. Every card here uses the
    /// small size.
    /// </summary>
    public static string[][] Normal = new string[][] {
        new string[]{TITLE_COIN+"200",TITLE_GEM+"10","经验牌"+TITLE_SMALL+"2","金属枪管1"},
        new string[]{TITLE_COIN+"200",TITLE_GEM+"10","经验牌"+TITLE_SMALL+"2","金属枪身1"},
        new string[]{TITLE_COIN+"200",TITLE_GEM+"10","经验牌"+TITLE_SMALL+"2","金属弹夹1"},
        new string[]{TITLE_COIN+"200",TITLE_GEM+"10","经验牌"+TITLE_SMALL+"2","金属枪管1"},
        new string[]{TITLE_COIN+"200",TITLE_GEM+"10","经验牌"+TITLE_SMALL+"2","金属枪身1"},
        new string[]{TITLE_COIN+"400",TITLE_GEM+"40","经验牌"+TITLE_SMALL+"5","金属弹夹2"},

        new string[]{TITLE_COIN+"250",TITLE_GEM+"12","经验牌"+TITLE_SMALL+"2","优质头盔1"},
        new string[]{TITLE_COIN+"250",TITLE_GEM+"12","经验牌"+TITLE_SMALL+"2","优质军服1"},
        new string[]{TITLE_COIN+"250",TITLE_GEM+"12","经验牌"+TITLE_SMALL+"2","优质军靴1"},
        new string[]{TITLE_COIN+"250",TITLE_GEM+"12","经验牌"+TITLE_SMALL+"2","优质头盔1"},
        new string[]{TITLE_COIN+"250",TITLE_GEM+"12","经验牌"+TITLE_SMALL+"2","优质军服1"},
        new string[]{TITLE_COIN+"500",TITLE_GEM+"50","经验牌"+TITLE_SMALL+"5","优质军靴2"},

        new string[]{TITLE_COIN+"300",TITLE_GEM+"14","经验牌"+TITLE_SMALL+"2","金属枪身1"},
        new string[]{TITLE_COIN+"300",TITLE_GEM+"14","经验牌"+TITLE_SMALL+"2","金属弹夹1"},
        new string[]{TITLE_COIN+"300",TITLE_GEM+"14","经验牌"+TITLE_SMALL+"2","金属枪管1"},
        new string[]{TITLE_COIN+"300",TITLE_GEM+"14","经验牌"+TITLE_SMALL+"2","优质军服1"},
        new string[]{TITLE_COIN+"300",TITLE_GEM+"14","经验牌"+TITLE_SMALL+"2","优质头盔1"},
        new string[]{TITLE_COIN+"600",TITLE_GEM+"50","经验牌"+TITLE_SMALL+"5","金属枪管2"},

        new string[]{TITLE_COIN+"500",TITLE_GEM+"16","经验牌"+TITLE_SMALL+"3","金属枪管1"},
        new string[]{TITLE_COIN+"500",TITLE_GEM+"16","经验牌"+TITLE_SMALL+"3","金属枪身1"},
        new string[]{TITLE_COIN+"500",TITLE_GEM+"16","经验牌"+TITLE_SMALL+"3","金属弹夹1"},
        new string[]{TITLE_COIN+"500",TITLE_GEM+"16","经验牌"+TITLE_SMALL+"3","金属枪身1"},
        new string[]{TITLE_COIN+"500",TITLE_GEM+"16","经验牌"+TITLE_SMALL+"3","金属弹夹1"},
        new string[]{TITLE_COIN+"1000",TITLE_GEM+"100","经验牌"+TITLE_SMALL+"6","金属枪管2"},

        new string[]{TITLE_COIN+"550",TITLE_GEM+"18","经验牌"+TITLE_SMALL+"3","强化头盔1"},
        new string[]{TITLE_COIN+"550",TITLE_GEM+"18","经验牌"+TITLE_SMALL+"3","强化军服1"},
        new string[]{TITLE_COIN+"550",TITLE_GEM+"18","经验牌"+TITLE_SMALL+"3","强化军靴1"},
        new string[]{TITLE_COIN+"550",TITLE_GEM+"18","经验牌"+TITLE_SMALL+"3","强化军服1"},
        new string[]{TITLE_COIN+"550",TITLE_GEM+"18","经验牌"+TITLE_SMALL+"3","强化军靴1"},
        new string[]{TITLE_COIN+"1100",TITLE_GEM+"100","经验牌"+TITLE_SMALL+"6","强化头盔2"},

        new string[]{TITLE_COIN+"700",TITLE_GEM+"20","经验牌"+TITLE_SMALL+"4","强化枪身1"},
        new string[]{TITLE_COIN+"700",TITLE_GEM+"20","经验牌"+TITLE_SMALL+"4","强化枪管1"},
        new string[]{TITLE_COIN+"700",TITLE_GEM+"20","经验牌"+TITLE_SMALL+"4","强化军靴1"},
        new string[]{TITLE_COIN+"700",TITLE_GEM+"20","经验牌"+TITLE_SMALL+"4","特制头盔1"},
        new string[]{TITLE_COIN+"1500",TITLE_GEM+"100","经验牌"+TITLE_SMALL+"8","强化弹夹2"}
    };

    /// <summary>
    /// Hard-difficulty rewards in the same 35-row layout as Normal, indexed by the same map index,
    /// with medium cards throughout.
    /// </summary>
    public static string[][] Hard = new string[][] {
        new string[]{TITLE_COIN+"400",TITLE_GEM+"20","经验牌"+TITLE_MIDDLE+"1","强化枪管1"},
        new string[]{TITLE_COIN+"400",TITLE_GEM+"20","经验牌"+TITLE_MIDDLE+"1","强化枪身1"},
        new string[]{TITLE_COIN+"400",TITLE_GEM+"20","经验牌"+TITLE_MIDDLE+"1","强化弹夹1"},
        new string[]{TITLE_COIN+"400",TITLE_GEM+"20","经验牌"+TITLE_MIDDLE+"1","强化枪管1"},
        new string[]{TITLE_COIN+"400",TITLE_GEM+"20","经验牌"+TITLE_MIDDLE+"1","强化枪身1"},
        new string[]{TITLE_COIN+"700",TITLE_GEM+"50","经验牌"+TITLE_MIDDLE+"2","强化弹夹2"},

        new string[]{TITLE_COIN+"500",TITLE_GEM+"24","经验牌"+TITLE_MIDDLE+"1","强化头盔1"},
        new string[]{TITLE_COIN+"500",TITLE_GEM+"24","经验牌"+TITLE_MIDDLE+"1","强化军服1"},
        new string[]{TITLE_COIN+"500",TITLE_GEM+"24","经验牌"+TITLE_MIDDLE+"1","强化军靴1"},
        new string[]{TITLE_COIN+"500",TITLE_GEM+"24","经验牌"+TITLE_MIDDLE+"2","强化头盔1"},
        new string[]{TITLE_COIN+"500",TITLE_GEM+"24","经验牌"+TITLE_MIDDLE+"2","强化军服1"},
        new string[]{TITLE_COIN+"1000",TITLE_GEM+"80","经验牌"+TITLE_MIDDLE+"3","强化军靴2"},

        new string[]{TITLE_COIN+"600",TITLE_GEM+"25","经验牌"+TITLE_MIDDLE+"1","强化枪身1"},
        new string[]{TITLE_COIN+"600",TITLE_GEM+"25","经验牌"+TITLE_MIDDLE+"1","强化弹夹1"},
        new string[]{TITLE_COIN+"600",TITLE_GEM+"25","经验牌"+TITLE_MIDDLE+"1","强化枪管1"},
        new string[]{TITLE_COIN+"600",TITLE_GEM+"25","经验牌"+TITLE_MIDDLE+"1","强化军服1"},
        new string[]{TITLE_COIN+"600",TITLE_GEM+"25","经验牌"+TITLE_MIDDLE+"1","强化头盔1"},
        new string[]{TITLE_COIN+"1200",TITLE_GEM+"80","经验牌"+TITLE_MIDDLE+"2","强化枪管2"},

        new string[]{TITLE_COIN+"1000",TITLE_GEM+"25","经验牌"+TITLE_MIDDLE+"3","强化弹夹1"},
        new string[]{TITLE_COIN+"1000",TITLE_GEM+"25","经验牌"+TITLE_MIDDLE+"3","强化枪身1"},
        new string[]{TITLE_COIN+"1000",TITLE_GEM+"25","经验牌"+TITLE_MIDDLE+"3","强化枪管1"},
        new string[]{TITLE_COIN+"1000",TITLE_GEM+"25","经验牌"+TITLE_MIDDLE+"4","强化枪身1"},
        new string[]{TITLE_COIN+"1000",TITLE_GEM+"25","经验牌"+TITLE_MIDDLE+"4","强化弹夹1"},
        new string[]{TITLE_COIN+"2000",TITLE_GEM+"150","经验牌"+TITLE_MIDDLE+"4","强化枪管2"},

        new string[]{TITLE_COIN+"1200",TITLE_GEM+"30","经验牌"+TITLE_MIDDLE+"3","特制头盔1"},
        new string[]{TITLE_COIN+"1200",TITLE_GEM+"30","经验牌"+TITLE_MIDDLE+"3","特制军服1"},
        new string[]{TITLE_COIN+"1200",TITLE_GEM+"30","经验牌"+TITLE_MIDDLE+"3","特制军靴1"},
        new string[]{TITLE_COIN+"1200",TITLE_GEM+"30","经验牌"+TITLE_MIDDLE+"4","特制军服1"},
        new string[]{TITLE_COIN+"1200",TITLE_GEM+"30","经验牌"+TITLE_MIDDLE+"4","特制军靴1"},
        new string[]{TITLE_COIN+"2250",TITLE_GEM+"150","经验牌"+TITLE_MIDDLE+"8","特制头盔2"},

        new string[]{TITLE_COIN+"1500",TITLE_GEM+"45","经验牌"+TITLE_MIDDLE+"4","合金枪身2"},
        new string[]{TITLE_COIN+"1500",TITLE_GEM+"45","经验牌"+TITLE_MIDDLE+"4","合金枪管1"},
        new string[]{TITLE_COIN+"1500",TITLE_GEM+"45","经验牌"+TITLE_MIDDLE+"5","特制军服1"},
        new string[]{TITLE_COIN+"1500",TITLE_GEM+"45","经验牌"+TITLE_MIDDLE+"5","特制军服2"},
        new string[]{TITLE_COIN+"3000",TITLE_GEM+"150","经验牌"+TITLE_MIDDLE+"10","合金弹夹2"}
    };

    /// <summary>
    /// Elite-difficulty rewards in the same 35-row layout, with large cards throughout and higher
    /// quality prefixes on the parts.
    /// </summary>
    public static string[][] Elite = new string[][] {
        new string[]{TITLE_COIN+"700",TITLE_GEM+"35","经验牌"+TITLE_LARGE+"1","合金枪管1"},
        new string[]{TITLE_COIN+"700",TITLE_GEM+"35","经验牌"+TITLE_LARGE+"1","合金枪身1"},
        new string[]{TITLE_COIN+"700",TITLE_GEM+"35","经验牌"+TITLE_LARGE+"1","合金弹夹1"},
        new string[]{TITLE_COIN+"700",TITLE_GEM+"35","经验牌"+TITLE_LARGE+"1","合金枪管1"},
        new string[]{TITLE_COIN+"700",TITLE_GEM+"35","经验牌"+TITLE_LARGE+"1","合金枪身1"},
        new string[]{TITLE_COIN+"1500",TITLE_GEM+"100","经验牌"+TITLE_LARGE+"2","合金弹夹2"},

        new string[]{TITLE_COIN+"1000",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"1","特制头盔1"},
        new string[]{TITLE_COIN+"1000",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"1","特制军服1"},
        new string[]{TITLE_COIN+"1000",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"1","特制军靴1"},
        new string[]{TITLE_COIN+"1000",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"1","特制头盔1"},
        new string[]{TITLE_COIN+"1000",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"1","特制军服1"},
        new string[]{TITLE_COIN+"2000",TITLE_GEM+"120","经验牌"+TITLE_LARGE+"2","特制军靴2"},

        new string[]{TITLE_COIN+"1250",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"1","合金枪身1"},
        new string[]{TITLE_COIN+"1250",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"1","合金弹夹1"},
        new string[]{TITLE_COIN+"1250",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"1","合金枪管1"},
        new string[]{TITLE_COIN+"1250",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"1","特制军服1"},
        new string[]{TITLE_COIN+"1250",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"1","特制头盔1"},
        new string[]{TITLE_COIN+"2500",TITLE_GEM+"120","经验牌"+TITLE_LARGE+"2","合金枪管2"},

        new string[]{TITLE_COIN+"2000",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"2","合金弹夹1"},
        new string[]{TITLE_COIN+"2000",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"2","合金枪身1"},
        new string[]{TITLE_COIN+"2000",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"2","合金枪管1"},
        new string[]{TITLE_COIN+"2000",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"3","合金枪身1"},
        new string[]{TITLE_COIN+"2000",TITLE_GEM+"40","经验牌"+TITLE_LARGE+"3","合金弹夹1"},
        new string[]{TITLE_COIN+"5000",TITLE_GEM+"200","经验牌"+TITLE_LARGE+"3","合金枪管2"},

        new string[]{TITLE_COIN+"2500",TITLE_GEM+"50","经验牌"+TITLE_LARGE+"2","特制军服2"},
        new string[]{TITLE_COIN+"2500",TITLE_GEM+"50","经验牌"+TITLE_LARGE+"2","特制头盔2"},
        new string[]{TITLE_COIN+"2500",TITLE_GEM+"50","经验牌"+TITLE_LARGE+"3","特制军靴2"},
        new string[]{TITLE_COIN+"2500",TITLE_GEM+"50","经验牌"+TITLE_LARGE+"3","特制军服2"},
        new string[]{TITLE_COIN+"2500",TITLE_GEM+"50","经验牌"+TITLE_LARGE+"3","特制头盔2"},
        new string[]{TITLE_COIN+"2500",TITLE_GEM+"50","经验牌"+TITLE_LARGE+"5","特制军靴3"},

        new string[]{TITLE_COIN+"3000",TITLE_GEM+"100","经验牌"+TITLE_LARGE+"4","合金枪管2"},
        new string[]{TITLE_COIN+"3000",TITLE_GEM+"100","经验牌"+TITLE_LARGE+"4","合金枪身2"},
        new string[]{TITLE_COIN+"3000",TITLE_GEM+"100","经验牌"+TITLE_LARGE+"5","特制头盔2"},
        new string[]{TITLE_COIN+"3000",TITLE_GEM+"100","经验牌"+TITLE_LARGE+"5","特制军服2"},
        new string[]{TITLE_COIN+"7000",TITLE_GEM+"300","经验牌"+TITLE_LARGE+"10","合金枪管3"}
    };

    /// <summary>
    /// Builds the whole reward from a single row. The shared static row is only read, and the
    /// returned MapReward holds numbers parsed from it. The map's index must be a valid row, 0 to
    /// 34, or the lookup in GetInfo throws.
    /// </summary>
    public static MapReward GetLevelReward(Map map)
    {
        string[] info = GetInfo(map);
        MapReward levelReward = new MapReward()
        {
            coin = Info2Currency(info, INDEX_COIN),
            gem = Info2Currency(info, INDEX_GEM),
            expCard = Info2ExpCard(info[INDEX_EXPCARD]),
            part = Info2UpgradePart(info[INDEX_PART])
        };
        return levelReward;
    }

    /// <summary>
    /// 根据选择的关卡和难度，获取奖励成物信息。
    /// 0index表示金币，1index表示钻石，2index表示经验卡， 3index表示进阶道具，
    /// </summary>
    /// <param name="map">选择的关卡信息。</param>
    /// <returns>选择的关卡难度对应的关卡奖励成物信息。</returns>
    private static string[] GetInfo(Map map)
    {
        // Starts from Normal so that a difficulty the switch does not cover still yields a Normal
        // row instead of an unset table.
        string[][] mapLdvels = Normal;
        switch (map.difficulty)
        {
            case MapDifficulty.Normal:
                mapLdvels = Normal;
                break;
            case MapDifficulty.Hard:
                mapLdvels = Hard;
                break;
            case MapDifficulty.Elite:
                mapLdvels = Elite;
                break;
        }
        // map.index is used directly as the row number, so the same index picks the matching stage
        // in each of the three tables.
        return mapLdvels[map.index];
    }

    /// <summary>
    /// 将得到的关卡奖励的成物信息转化为成物的值。
    /// </summary>
    /// <param name="info">关卡奖励的成物信息。</param>
    /// <param name="type">通货的类型</param>
    /// <returns>关卡奖励的成物的值。</returns>
    private static int Info2Currency(string[] info, int type)
    {
        // Any type other than INDEX_COIN is treated as the gem column.
        string str = info[type];
        string title = type == INDEX_COIN ? TITLE_COIN : TITLE_GEM;
        int i = str.IndexOf(title);
        // The title sits at the start of the cell, so i is 0 and the rest of the cell is the
        // number. For a coin cell of five characters, a two-character title plus the digits 200,
        // this is Substring(2, 5 - 2) = "200", which String2Int turns into 200.
        string result = str.Substring(i + title.Length, str.Length - title.Length);
        return GameTools.String2Int(result);
    }

    /// <summary>
    /// 将得到的关卡奖励的成物信息转化为成物的值。
    /// </summary>
    /// <param name="info">关卡奖励的成物信息。</param>
    /// <returns>关卡奖励的成物的值。</returns>
    private static LevelExpCard Info2ExpCard(string info)
    {
        int i = 0;
        ExpCardType type = ExpCardType.Small;
        // Checks the sizes in small, middle, large order and keeps the first match. The card
        // prefix itself contains none of the three size characters, so only the size title can
        // match.
        if (info.Contains(TITLE_SMALL))
        {
            type = ExpCardType.Small;
            i = info.IndexOf(TITLE_SMALL);
        }
        else if (info.Contains(TITLE_MIDDLE))
        {
            type = ExpCardType.Middle;
            i = info.IndexOf(TITLE_MIDDLE);
        }
        else if (info.Contains(TITLE_LARGE))
        {
            type = ExpCardType.Large;
            i = info.IndexOf(TITLE_LARGE);
        }
        // Each size title is one character, so stepping one past its index leaves just the count.
        // In a six-character cell with the title at position 3 and count 10, i becomes 4 and
        // Substring(4, 6 - 4) gives "10".
        i++;
        string result = info.Substring(i, info.Length - i);
        return new LevelExpCard(type, GameTools.String2Int(result));
    }

    /// <summary>
    /// 将得到的关卡奖励的进阶道具信息转化为成物的信息。
    /// </summary>
    /// <param name="info">得到的关卡奖励的进阶道具信息。</param>
    /// <returns>关卡奖励的成物信息。</returns>
    private static UpgradePart Info2UpgradePart(string info)
    {
        int part = 0;
        // The category is decided by slot name: weapon slots give 0 and armor slots give 1,
        // matching the order of UPGRADE_PART_TYPE.
        if (info.Contains("枪管") || info.Contains("枪身") || info.Contains("弹夹"))
        {
            part = 0;
        }
        else if (info.Contains("头盔") || info.Contains("军服") || info.Contains("军靴"))
        {
            part = 1;
        }

        int quality = 0;
        // Quality comes from the two-character prefix. Levels 0 and 2 each have separate
        // weapon-side and armor-side prefixes, while level 1 uses one prefix for both.
        if (info.Contains("金属") || info.Contains("优质"))
        {
            quality = 0;
        }
        else if (info.Contains("强化"))
        {
            quality = 1;
        }
        else if (info.Contains("合金") || info.Contains("特制"))
        {
            quality = 2;
        }

        int type = 0;
        // Position of the slot within its category: barrel and helmet are 0, gun body and uniform
        // are 1, magazine and boots are 2. Weapon and armor slots therefore share the same three
        // numbers.
        if (info.Contains("枪管") || info.Contains("头盔"))
        {
            type = 0;
        }
        else if (info.Contains("枪身") || info.Contains("军服"))
        {
            type = 1;
        }
        else if (info.Contains("弹夹") || info.Contains("军靴"))
        {
            type = 2;
        }

        // Every part name in the tables is exactly four characters, a quality prefix plus a slot,
        // so the count starts at index 4. A five-character cell ending in 3 gives Substring(4, 1)
        // = "3".
        string result = info.Substring(4, info.Length - 4);
        return new UpgradePart(part, quality, type,GameTools.String2Int(result));
    }

}
