/*
 * Runs player-versus-player matches. Static counters track remaining lives and enemy grenades, and
 * score bands decide the rank, the points won or lost and the rank name. The stored opponent data
 * drives the AI's hit rate and reaction time. SetOpponentPKData must run before GetHitRate or
 * GetReactTime, because both read the opponent's weapon from it.
 */
using UnityEngine;


/// <summary>
/// PK管理类。
/// </summary>
public class PKManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. PlayerDied needs it for Invoke and the countdown, so the component must be in
    /// the scene before a player dies.
    /// </summary>
    private static PKManager instance;

    public static int playerCount;
    public static int enemyCount;
    public static int enemyGrenadeCount;
    private static PKPlayerData opponentData;

    //AI智商递增系数。
    private static float[] dataScale = new float[]{ 0, 0.5f, 0.7f, 0.9f, 1.0f };

    private void Awake()
    {
        instance = this;
    }

    public static void Init()
    {
        // Both sides get as many lives as the enemy manager's wave count, and PlayerDied and
        // EnemyDied count them down.
        playerCount = EnemyManager.GetInstance().WaveCount;
        enemyCount = EnemyManager.GetInstance().WaveCount;
        enemyGrenadeCount = 3;

    }

    /// <summary>
    /// 获取玩家和敌人的PK类型。
    /// </summary>
    /// <param name="score">PK积分。</param>
    /// <returns>玩家和敌人的PK类型。</returns>
    public static PKGroup GetPKGroupType(int score)
    {
        var type = PKGroup.Copper;
        // The bands are half-open, so 2499 is Copper and 2500 is Silver. A negative score matches
        // no branch and stays Copper.
        if (score >= 0 && score < 2500)
        {
            type = PKGroup.Copper;
        }
        else if (score >= 2500 && score < 4500)
        {
            type = PKGroup.Silver;
        }
        else if (score >= 4500 && score < 6000)
        {
            type = PKGroup.Gold;
        }
        else if (score >= 6000)
        {
            type = PKGroup.Platinum;
        }
        return type;
    }

    public static int LevelUpNeedScore(int currentScore)
    {
        int nextLevelScore = 0;
        switch (GetPKGroupType(currentScore))
        {
            case PKGroup.Copper:
                nextLevelScore = 2500;
                break;
            case PKGroup.Silver:
                nextLevelScore = 4500;
                break;
            case PKGroup.Gold:
                nextLevelScore = 6000;
                break;
            case PKGroup.Platinum:
                return 0;
        }
        // Gives the distance to the next band's floor: 3000 is Silver, so 4500 - 3000 = 1500 more
        // points are needed. Platinum has no next band and returns 0.
        return nextLevelScore - currentScore;
    }

    /// <summary>
    /// 获取玩家和敌人的PK等级的名称。
    /// </summary>
    /// <param name="score">PK积分。</param>
    /// <returns>玩家和敌人的PK名称。</returns>
    public static string GetPKGrouplName(int score)
    {
        return GameConst.PKLevelNames[(int)GetPKGroupType(score)];
    }

    /// <summary>
    /// 获取PK的胜率。
    /// </summary>
    /// <returns>PK的胜率。</returns>
    public static float GetPKWinProbability(int winCount, int loseCount)
    {
        float probability = 0;
        if ((winCount + loseCount) > 0)
        {
            // Guarded so that zero games gives 0 instead of a division by zero. Three wins and one
            // loss give 0.75, returned as 75.
            probability = GameTools.Int2Float(winCount) / GameTools.Int2Float(winCount + loseCount);
        }
        return probability * 100;
    }

    /// <summary>
    /// 获取PK结束后的积分结果。
    /// </summary>
    /// <param name="isWin">是否胜利</param>
    /// <returns>本次PK后获得的积分。</returns>
    public static int GetPKResultScore(bool isWin)
    {
        //根据当前所在的段位不同积分规则会发生变化。
        int score = 0;
        switch (GetPKGroupType(GameConst.pkRank.point))
        {
            case PKGroup.Copper:
                score = isWin ? 20 : 0;
                break;
            case PKGroup.Silver:
                score = isWin ? 30 : 0;
                break;
            case PKGroup.Gold:
                score = isWin ? 40 : 0;
                break;
            case PKGroup.Platinum:
                // Only Platinum loses points on a defeat; the lower bands give 0 for a loss.
                score = isWin ? 50 : -55;
                break;
        }
        return score;
    }

    /// <summary>
    /// 获取玩家PK数据。
    /// </summary>
    /// <returns>玩家PK数据。</returns>
    public static PKPlayerData GetPlayerPKData()
    {
        PKPlayerData bean = new PKPlayerData()
        {
            playername = SystemManager.GetPlayerData().name,
            groupName = GetPKGrouplName(GameConst.pkRank.point),
            winCount = GameConst.pkRank.win,
            winProbability = GetPKWinProbability(GameConst.pkRank.win, GameConst.pkRank.lost),
            weapon1 = EquipmentManager.GetMainWeapon().index
        };
        return bean;
    }

    /// <summary>
    /// 对战对手的数据。
    /// </summary>
    public static void SetOpponentPKData(PKPlayerData data)
    {
        // A new object copies only selected fields. Its hp comes from the PK constant rather than
        // from the incoming data, and its rank name is recomputed from the opponent's current
        // points.
        opponentData = new PKPlayerData();
        opponentData.hp = GameTools.Float2Int(GameConst.PK_HP);
        opponentData.playername = data.playername;
        opponentData.groupName = GetPKGrouplName(data.pkData.current.point);
        opponentData.winCount = data.pkData.current.win;
        opponentData.winProbability = GetPKWinProbability(data.pkData.current.win, data.pkData.current.lost);
        opponentData.weapon1 = data.weapon1;
        opponentData.weapon1lv = data.weapon1lv;

        SetDataScale();   
    }

    /// <summary>
    /// 获取对战对手的数据。
    /// </summary>
    /// <returns>对战对手的数据。</returns>
    public static PKPlayerData GetOpponentPKData()
    {
        return opponentData;
    }

    /// <summary>
    /// 获取AI准确率
    /// </summary>
    /// <returns></returns>
    public static float GetHitRate()
    {
        //2000闯关战枪评分，准确率为0.45，300评分为准确率0.02，最高准确率为0.85
        int score = EquipmentManager.GetWeaponScore(GetOpponentPKData().weapon1, GetOpponentPKData().weapon1lv);
        float hitRate = 0.45f;
        if (score >= 2000)
        {
            score -= 2000;
            // score / 300 is integer division, so only full 300-point steps count. A score of 2650
            // gives 650 / 300 = 2, so 0.45 + 0.04 = 0.49. Scores below 2000 stay at 0.45, and the
            // 0.85 cap is reached at 8000.
            hitRate = 0.45f + (score / 300) * 0.02f;
        }
        if (hitRate > 0.85f)
        {
            hitRate = 0.85f;
        }
        return hitRate;
    }

    /// <summary>
    /// 获取AI感知时间
    /// </summary>
    /// <returns></returns>
    public static float GetReactTime()
    {
        int score = EquipmentManager.GetWeaponScore(GetOpponentPKData().weapon1, GetOpponentPKData().weapon1lv);
        float reactTime = 0.7f;
        if (score >= 2000)
        {
            score -= 2000;
            // Uses the same 300-point steps, each taking off 0.03. A score of 2900 gives 3 steps
            // and 0.61. From 9200 up the result would fall below zero, so it is clamped to 0.
            reactTime = 0.7f - (score / 300) * 0.03f;
        }
        if (reactTime < 0)
        {
            reactTime = 0;
        }
        return reactTime;
    }

    /// <summary>
    /// 玩家死亡。
    /// </summary>
    public static void PlayerDied()
    {
        // At zero lives the match ends as a loss. Otherwise the aim circle is hidden, the
        // countdown is shown, the camera is grayed and a new player is created after 3 seconds.
        playerCount -= 1;
        if (playerCount <= 0)
        {
            GameUIManager.GetInstance().GameFinish(false);
        }
        else
        {
            GameUIManager.GetPanelGame().ShowFrontSightCircle(false);
            instance.ShowReviveCountdown();
            PlayerManager.GetInstance().GetCameraController().Gray(true);
            // Invoke finds the method by its name, so renaming CreatePlayer_Invoke breaks the
            // respawn.
            instance.Invoke("CreatePlayer_Invoke", 3f);
        }
    }

    /// <summary>
    /// 敌人死亡。
    /// </summary>
    public static void EnemyDied()
    {
        // Only counts down; nothing here ends the match when the count reaches zero.
        enemyCount -= 1;
    }


    public static void UseGrenade()
    {
        enemyGrenadeCount -= 1;
    }

    private void CreatePlayer_Invoke()
    {
        // Destroys the dead player before loading a new one, then reinitializes the game panel and
        // plays the blood effect.
        Destroy(PlayerManager.GetInstance().gameObject);
        SceneManager.LoadPlayer();
        GameUIManager.InItPanel();
        PlayerManager.CreateBloodEffect();
    }

    private void ShowReviveCountdown()
    {
        GameObject item = UIManager.GetInstance().LoadItem("Item_Revive_Countdown", GameUIManager.panelEffects).gameObject;
        ItemReviveCountdown itemRC = item.GetComponent<ItemReviveCountdown>();
        itemRC.Init();
    }

    public static void SetDataScale()
    {
        // The counter is kept in player data, so it carries over between matches. It is clamped to
        // the last index, 4, so that GetDataScale can index dataScale without checking. Starting
        // from 0, the first opponent gives 0.5 and the fourth and later ones give 1.0.
        SystemManager.GetPlayerData().intelligentEnemyCount++;
        if(SystemManager.GetPlayerData().intelligentEnemyCount >= dataScale.Length)
        {
            SystemManager.GetPlayerData().intelligentEnemyCount = dataScale.Length-1;
        }
    }

    public static float GetDataScale()
    {
        // Reads the counter without clamping, relying on SetDataScale to keep it within range.
        float scale = dataScale[SystemManager.GetPlayerData().intelligentEnemyCount];
        Debug.Log("sale: " + scale);
        return scale;
    }
}
