/*
 * Collects per-level counters and the score in a scene instance reached through static methods,
 * and turns them into rewards and level-condition results. Gameplay code calls the Add methods as
 * events happen. At level end, GetPassLevelConditions packs the counters and the player's HP
 * fraction into a LevelStatistics, asks LevelConditionsManager about the three conditions, and
 * caches the results and their descriptions; GetPassLevelConditionCount and
 * GetPassLevelConditionInfo then read these. GetCoinRewards and GetPartReward derive rewards from
 * the current map and difficulty.
 */
using UnityEngine;

/// <summary>
/// 玩家数据管理类
/// </summary>
public class StatisticsManager : MonoBehaviour
{
    private int headShotCount;                           // 爆头数
    private int killMaxCount;                            // 玩家最大杀敌数
    private int grenadeCount = 0;                        // 手雷数
    private float useTime = 0;                           // 玩家通关时间
    private int enemyCount = 0;                          // 击败敌兵数
    private int waveCount = 0;                           // 波数
    private int coin = 0;                                // 分数

    /// <summary>
    /// Filled by GetPassLevelConditions; until then it holds three null entries.
    /// </summary>
    private string[] LevelConditionName = new string[3]; // 关卡需要达成的任务信息
    /// <summary>
    /// All three stay false until GetPassLevelConditions runs.
    /// </summary>
    private bool[] LevelConditions = new bool[3];        // 玩家在关卡的任务完成情况

    /// <summary>
    /// Set in Awake; static calls made before then throw on null.
    /// </summary>
    private static StatisticsManager instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 爆头
    /// </summary>
    public static void AddHeadShotCount()
    {
        instance.headShotCount++;
    }

    /// <summary>
    /// 爆头数
    /// </summary>
    /// <returns></returns>
    public static int GetHeadShotCount()
    {
        return instance.headShotCount;
    }

    /// <summary>
    /// 杀怪数量
    /// </summary>
    /// <param name="count"></param>
    public static void AddKillMaxCount(int count)
    {
        // Keeps the largest count reported, not a sum: reports of 3, 5 and 2 leave 5.
        if (count > instance.killMaxCount)
            instance.killMaxCount = count;
    }

    /// <summary>
    /// 手雷
    /// </summary>
    public static void AddGrenadeCount()
    {
        instance.grenadeCount++;
    }

    /// <summary>
    /// 击败敌兵数
    /// </summary>
    public static void AddEnemyCount()
    {
        instance.enemyCount++;
    }

    public static int GetEnemyCount()
    {
        return instance.enemyCount;
    }
    public static void AddWaveCount()
    {
        instance.waveCount++;
    }

    public static int GetWaveCount()
    {
        // Reports one less than the number of calls made: three AddWaveCount calls give 2, and
        // none gives -1.
        return instance.waveCount-1;
    }

    public static void SetUseTime(float time)
    {
        instance.useTime = time;
    }

    /// <summary>
    /// 记录使用血瓶
    /// </summary>
    public static void UseBloodVial()
    {

    }
    /// <summary>
    /// 记录使用支援
    /// </summary>
    public static void UseSupport()
    {

    }

    public static void AddCoin(int enemyType, bool isHeadShot)
    {
		//特殊类型的单位不增加分数
        if (enemyType != 20 && enemyType != 21 && enemyType != 22)
        {
        	if (GameConst.mapType == MapType.Target)
        		instance.coin += 1;
            else
                instance.coin += GameConst.SCORE_ENEMY[(int)GameConst.currentDifficulty];      // 加获得杀敌分数
        }
        if (isHeadShot)                                                 // 如果爆头，加获得爆头分数
            instance.coin += GameConst.SCORE_HEAD_SHOT[(int)GameConst.currentDifficulty];
    }

    /// <summary>
    /// 获得分数
    /// </summary>
    /// <returns></returns>
    public static int GetCoinCount()
    {
        return instance.coin;
    }

    /// <summary>
    /// 获得关卡奖励
    /// </summary>
    /// <returns></returns>
    public static int GetCoinRewards()
    {
        int count = 0;
        // PK and Tank maps earn no coin reward; other maps read it from LevelRewardConst for the
        // current map.
        if (GameConst.mapType == MapType.PK || GameConst.mapType == MapType.Tank)
            count = 0;
        else
            count = LevelRewardConst.GetLevelReward(GameConst.currentMap).coin;
        return count;
    }

    public static UpgradePart[] GetPartReward()
    {
        int type = 0;
        int level = 0;
        int count = 0;
        UpgradePart[] parts = null;

        // Even chapters give type 0 and odd chapters type 1, with level equal to chapter / 2;
        // chapter 3, for example, gives type 1 and level 1. Chapters outside 0..5 keep type 0 and
        // level 0.
        switch (GameConst.currentMap.chapter)
        {
            case 0:
                type = 0;
                level = 0;
                break;
            case 1:
                type = 1;
                level = 0;
                break;
            case 2:
                type = 0;
                level = 1;
                break;
            case 3:
                type = 1;
                level = 1;
                break;
            case 4:
                type = 0;
                level = 2;
                break;
            case 5:
                type = 1;
                level = 2;
                break;
        }

        // 根据概率设置配件数
        int probability = Random.Range(0, 100);
        // A roll below 20 out of 0..99 decides whether any part drops. Normal then gives 1, Hard 1
        // or 2, and Elite 2 or 3, each chosen by a further even roll; other difficulties drop
        // nothing.
        switch (GameConst.currentDifficulty)
        {
            case MapDifficulty.Normal:
                if (probability < 20)
                    count = 1;
                break;
            case MapDifficulty.Hard:
                if (probability < 20)
                    count = Random.Range(0, 100) < 50 ? 1 : 2; 
                break;
            case MapDifficulty.Elite:
                if (probability < 20)
                    count = Random.Range(0, 100) < 50 ? 3 : 2;
                break;
        }

        // A zero count yields an empty array, not null. Each part gets a random third argument in
        // 0..2.
        parts = new UpgradePart[count];
        for(int i = 0;i<count;i++)
            parts[i] = EquipmentManager.NewPart(type,level, Random.Range(0, 3), 1);

        return parts;
    }

    /// <summary>
    /// 获得通关需要达成的任务完成数量
    /// </summary>
    /// <returns></returns>
    public static int GetPassLevelConditionCount()
    {
        int count = 0;
        // Reads the cached results, so it returns 0 until GetPassLevelConditions has run.
        for (int i = 0; i < instance.LevelConditions.Length; i++)
        {
            if (instance.LevelConditions[i])
                count++;
        }
        return count;
    }

    /// <summary>
    /// 获得通关条件描述
    /// </summary>
    /// <returns></returns>
    public static string[] GetPassLevelConditionInfo()
    {
        return instance.LevelConditionName;
    }

    /// <summary>
    /// 获得通关需要达成的任务完成情况
    /// </summary>
    /// <returns></returns>
    public static bool[] GetPassLevelConditions(bool isLevelFinish)
    {
        // Caches the results for GetPassLevelConditionCount, using GameConst.levelID as the level.
        instance.LevelConditions = GetPassLevelConditions(GameConst.levelID, isLevelFinish);
        return instance.LevelConditions;
    }

    private static bool[] GetPassLevelConditions(int mapIndex, bool isLevelFinish)
    {
        // mapIndex is 1-based, while LevelConditionsManager takes 0-based indices, so mapIndex - 1
        // is passed.
        instance.LevelConditionName = LevelConditionsManager.GetInfos(mapIndex - 1);
        // HP is passed as a fraction of SystemManager.GetHP(), e.g. 150 of 200 gives 0.75. Tank
        // maps give 0, since PlayerManager.GetHP returns 0 there.
        var test = new LevelStatistics(isLevelFinish, instance.headShotCount, PlayerManager.GetInstance().GetHP()/SystemManager.GetHP() , instance.useTime, instance.killMaxCount);
        bool[] conditions = new bool[3];
        conditions[0] = LevelConditionsManager.IsComplete(mapIndex - 1, 0, test);
        conditions[1] = LevelConditionsManager.IsComplete(mapIndex - 1, 1, test);
        conditions[2] = LevelConditionsManager.IsComplete(mapIndex - 1, 2, test);
        return conditions;
    }
}
