using UnityEngine;



/// <summary>
/// 主线地图信息。
/// </summary>
public class Map
{
    /// <summary>
    /// 地图的章节。
    /// </summary>
    public int chapter;

    /// <summary>
    /// 地图在章节中的位置。
    /// </summary>
    public int progress;

    /// <summary>
    /// 地图的下标。
    /// </summary>
    public int index;

    /// <summary>
    /// 地图图标的下标。
    /// </summary>
    public int iconIndex;

    /// <summary>
    /// 是否开启了该地图。
    /// </summary>
    public bool isOpen;

    /// <summary>
    /// 地图是否通关。
    /// </summary>
    public bool isPass;

    /// <summary>
    /// 相应地图获得的星数。
    /// </summary>
    public int starCount;

    /// <summary>
    /// 地图的难度。
    /// </summary>
    public MapDifficulty difficulty;

    /// <summary>
    /// 地图的类型。
    /// </summary>
    public MapType mapType;

    public Map() { }

    /// <summary>
    /// Reads the map type from column 1 of GameConst.mapData for this index, so the index must be a
    /// valid row there. int.Parse throws if that cell is not an integer.
    /// </summary>
    public Map(int chapter, int progress, int index, int iconIndex, MapDifficulty dif)
    {
        this.chapter = chapter;
        this.progress = progress;
        this.index = index;
        this.iconIndex = iconIndex;
        this.difficulty = dif;
        this.mapType = (MapType)int.Parse(GameConst.mapData[index, 1]);
        this.isOpen = DebugManager.IsOpenMap(this);
    }
}

/// <summary>
/// Rewards for clearing one story level, filled by LevelRewardConst.GetLevelReward.
/// </summary>
public class MapReward
{
    /// <summary>
    /// 奖励金币的数量。
    /// </summary>
    public int coin;

    /// <summary>
    /// 奖励钻石的数量。
    /// </summary>
    public int gem;

    /// <summary>
    /// 奖励经验卡。
    /// </summary>
    public LevelExpCard expCard;

    /// <summary>
    /// 奖励进阶道具。
    /// </summary>
    public UpgradePart part;
}

/// <summary>
/// Experience-card reward: the card size and how many of that size are given.
/// </summary>
public class LevelExpCard
{
    public ExpCardType type;
    public int count;

    public LevelExpCard() { }

    public LevelExpCard(ExpCardType type, int count)
    {
        this.type = type;
        this.count = count;
    }
}
