/*
 * Runs a battle scene's enemy waves. It finds numbered spawners and player points under its own
 * transform, starts a timer, and asks every spawner to create each wave. It then counts live
 * enemies up and down, and when the count reaches zero it either schedules the next wave or ends
 * the game. Sniper maps spawn their first wave at once and finish through a mission check of which
 * enemies still stand at destinations after a shot. Endless maps loop their waves with rising HP
 * and damage. Other classes reach it through the static instance set in Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    private const int ENHANCE_HP = 20;
    private const int ENHANCE_DAMAGE = 3;

    [HideInInspector]
    public List<Destination> playerPoints;
    [HideInInspector]
    public int endlessWaveCount;
    public bool isBossLevel;
    public int WaveCount;
    /// <summary>
    /// Base multipliers handed to every spawner; endless waves add to them in CreateEnemys.
    /// </summary>
    public int DamageMultiple; 
    public int HPMultiple;
    /// <summary>
    /// Chance from 0 to 1 used by IsHit; on PK maps Awake replaces it with PKManager's rate.
    /// </summary>
    public float HitRate;
    public delegate void OnCreateEnemy();
    /// <summary>
    /// Static and not cleared here; it fires after every wave is spawned.
    /// </summary>
    public static OnCreateEnemy onCreateEnemy;

    private List<Spawner> Spawners = new List<Spawner>();
    /// <summary>
    /// Live enemies, raised by AddEnemyCount and lowered by MinusEnemyCount, which acts when the
    /// count reaches zero.
    /// </summary>
    private int enemyCount;
    private float startTime;
    private float usedTime;
    private bool isStart;
    /// <summary>
    /// Set through SetLastDiedEnemy and read by ShowEndCamera, so it must be set before the last
    /// enemy's MinusEnemyCount.
    /// </summary>
    private Enemy lastDiedEnemy;
    /// <summary>
    /// The shot handed to CheckMissionResult, kept for the delayed MissionResult_Invoke and for
    /// OnMissionFinish.
    /// </summary>
    private RayEmitter rayEmitter;
    private static EnemyManager instance;

    void Awake()
    {
        instance = this;

        Spawners = GetSpawners();
        playerPoints = GetPlayerPoints();
        // These GameConst flags are static, so they are reset here or they would carry over from
        // the previous battle.
        GameConst.isMissionShoot = false;
        GameConst.isReloading = false;
        GameConst.isInvincible = false;

        GameConst.waveIndex = 0;
        GameConst.isShowScope = false;

        // PK maps read the hit rate from PKManager before initializing it, and it replaces the
        // inspector value.
        if (GameConst.mapType == MapType.PK)
        {
            HitRate = PKManager.GetHitRate();
            PKManager.Init();
        }
    }

    private void Start()
    {
        StartFight();
    }

    private void Update()
    {
        if (isStart)
        {
            // Elapsed seconds since startTime, sent to the UI as an int every frame once the fight
            // has started.
            usedTime = Time.time - startTime;
            GameUIManager.GetInstance().UpdateTime(GameTools.Float2Int(usedTime));
        }
    }


    private void StartFight()
    {
        // Sniper maps spawn the first wave immediately; other maps record WaveCount in GameConst
        // and schedule the wave through InvokeCreateEnemys.
        if (GameConst.mapType == MapType.Sniper)
        {
            isStart = true;
            startTime = Time.time;
            StartCreateEnemys();
        }
        else
        {
            isStart = true;
            startTime = Time.time;
            GameConst.WaveCount = WaveCount;
            InvokeCreateEnemys();
        }
    }

    #region Time

    private void InvokeCreateEnemys()
    {
        float invokeTime = 0;
        if (GameConst.mapType == MapType.PK)
        {
            // In PK, the first wave starts at once and every later wave starts 3 seconds after the
            // previous one is cleared.
            invokeTime = GameConst.waveIndex == 0 ? 0 : 3f;
        }
        else
        {
            UnityEngine.Random.Range(0.5f, 1.5f);
        }

        // Invoke finds the method by its string name, so renaming StartCreateEnemys would silently
        // stop waves.
        Invoke("StartCreateEnemys", invokeTime);
    }

    private void StartCreateEnemys()
    {
        // Spawns the wave at the current GameConst.waveIndex, which CreateEnemys then advances.
        CreateEnemys(GameConst.waveIndex);
    }

    public static EnemyManager GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// Returns the static instance's start time, not necessarily this object's.
    /// </summary>
    public float GetStartTime()
    {
        return instance.startTime;
    }

    #endregion

    #region Create Enemy

    private List<Spawner> GetSpawners()
    {
        List<Spawner> list = new List<Spawner>();
        Transform spawner;

        for(int i = 0; true; i++)
        {
            // Children must be named Spawner0, Spawner1, and so on, with no gaps. The scan stops
            // at the first missing index, so Spawner0, Spawner1 and Spawner3 yield only two
            // spawners.
            spawner = transform.FindChild("Points/Spawners/Spawner" + i);
            if(spawner == null)
            {
                break;
            }
            list.Add(spawner.GetComponent<Spawner>());
        }
        return list;
    }

    private List<Destination> GetPlayerPoints()
    {
        List<Destination> list = new List<Destination>();
        Transform point;
        for(int i = 0; true; i++)
        {
            // Same contiguous scan as GetSpawners, here for PlayerPoint children.
            point = transform.FindChild("Points/PlayerPoints/PlayerPoint" + i);
            if(point != null)
            {
                list.Add(point.GetComponent<Destination>());
            }
            else
            {
                break;
            }
        }
        return list;
    }

    private void CreateEnemys(int waveIndex)
    {
        // A wave at or past WaveCount is ignored, so a call after the last wave does nothing.
        if(waveIndex < WaveCount)
        {
            for(int i = 0; i < Spawners.Count; i++)
            {
                // Endless waves scale stats: with HPMultiple 100, DamageMultiple 10 and
                // endlessWaveCount 2, each spawner gets 140 and 16.
                Spawners[i].CreateEnemies(waveIndex, HPMultiple + endlessWaveCount * 20, DamageMultiple + endlessWaveCount * 3);
            }
            // MinusEnemyCount checks this advanced index to choose between another wave and the
            // end of the fight.
            GameConst.waveIndex++;
            StatisticsManager.AddWaveCount();

            if (GameConst.mapType == MapType.Endless)
            {
                endlessWaveCount++;
                SystemManager.GetPlayerData().waveCountInEndless++;

                // Endless maps wrap to wave 0 after the last wave. With WaveCount 3 the waves run
                // 0, 1, 2, 0 and so on, so waveIndex stays below WaveCount and MinusEnemyCount
                // never reaches its win branch.
                if (GameConst.waveIndex >= WaveCount)
                {
                    GameConst.waveIndex = 0;
                }
            }

            if (GameConst.mapType == MapType.World)
            {
                // These are guide hooks. Wave 1 while in guide step 8 continues that step with 1.
                // Because && binds tighter than ||, the next condition is three separate wave-0
                // cases: steps 18, 40 and 46 on levels 2, 3 and 5.
                if (waveIndex == 1 && GuideManager.IsInStep(8))
                {
                    GuideManager.StepContinue(1);
                }
                else if (waveIndex == 0 && GuideManager.IsInStep(18) && GameConst.levelID == 2 || (waveIndex == 0 && GuideManager.IsInStep(40) && GameConst.levelID == 3)
                    || (waveIndex == 0 && GuideManager.IsInStep(46) && GameConst.levelID == 5))
                {
                    GuideManager.StepContinue(0);
                }
            }
            else if (GameConst.mapType == MapType.Sniper)
            {
                // On Sniper maps, guide step 43 on level 4 continues when wave 0 spawns.
                if (waveIndex == 0 && GuideManager.IsInStep(43) && GameConst.levelID == 4)
                {
                    GuideManager.StepContinue(0);
                }
            }

            // Listeners hear of each wave after GameConst.waveIndex has already advanced.
            if (onCreateEnemy != null)
            {
                onCreateEnemy();
            }
        }
    }

    public void AddEnemyCount()
    {
        enemyCount++;
    }

    public void MinusEnemyCount()
    {
        enemyCount--;
        // At zero, another wave is scheduled while waves remain. Otherwise non-Sniper maps end in
        // victory and show the end camera, and Sniper maps take neither branch.
        if (enemyCount <= 0)
        {
            if(GameConst.waveIndex < WaveCount)
            {
                InvokeCreateEnemys();
            }
            else if(GameConst.mapType != MapType.Sniper)
            {
                GameUIManager.GetInstance().GameFinish(true);
                ShowEndCamera();
            }
        }
    }

    public GameObject LoadEnemy(int enemyType, GameObject root = null)
    {
        string name = GetEnemyName(enemyType);
        // The prefab is loaded from Resources/Enemies under the name from GetEnemyName; an
        // unmapped type gives the empty name, so the path is just Enemies/.
        GameObject enemy = UnityEngine.Object.Instantiate(Resources.Load("Enemies/" + name)) as GameObject;

        if(root != null)
        {
            // The enemy is parented only when a root is given.
            GameTools.SetParent(enemy, root);
        }

        return enemy;
    }

    private string GetEnemyName(int enemyType)
    {
        // Each enemy type maps to one prefab name, so renaming a prefab means changing its string
        // here.
        switch (enemyType)
        {
            case (int)EnemyType.Private:
                return "Enemy0_Private";
            case (int)EnemyType.Sniper:
                return "Enemy1_Sniper";
            case (int)EnemyType.HMG:
                return "Enemy2_HMG";
            case (int)EnemyType.RPG:
                return "Enemy3_RPG";
            case (int)EnemyType.Grenade:
                return "Enemy4_Grenade";
            case (int)EnemyType.PrivateElite:
                return "Enemy10_Private(Elite)";
            case (int)EnemyType.SniperElite:
                return "Enemy11_Sniper(Elite)";
            case (int)EnemyType.HMGElite:
                return "Enemy12_HMG(Elite)";
            case (int)EnemyType.RPGElite:
                return "Enemy13_RPG(Elite)";
            case (int)EnemyType.GrenadeElite:
                return "Enemy14_Grenade(Elite)";
            case (int)EnemyType.Boss1:
                return "Enemy20_Boss1_ArmoredCar";
            case (int)EnemyType.Boss2:
                return "Enemy21_Boss2_Tank";
            case (int)EnemyType.Boss3:
                return "Enemy22_Boss3_FightPlane";
            case (int)EnemyType.Boss3_Guide:
                return "Enemy37_Boss3_FightPlane_Guide";
            case (int)EnemyType.HMG_MissionMove:
                return "Enemy30_HMG(MissionMove)";
            case (int)EnemyType.Private_MissionPatrol:
                return "Enemy31_Private(MissionPatrol)";
            case (int)EnemyType.Private_MissionStranger:
                return "Enemy32_Private(MissionStranger)";
            case (int)EnemyType.Tank_MissionMove:
                return "Enemy33_Tank(MissionMove)";
            case (int)EnemyType.Tank_MissionPatrol:
                return "Enemy34_Tank(MissionPatrol)";
            case (int)EnemyType.Car_MissionPatrol:
                return "Enemy35_Car(MissionPatrol)";
            case (int)EnemyType.Enemy36:
                return "Enemy36_Intelligent";
            default:
                return string.Empty;
        }
    }
    #endregion

    #region Hit
    public static bool IsHit()
    {
        // Random.Range with int arguments excludes the maximum, so rnd runs from 0 to 99. The
        // check is inclusive: if hit comes out as 30, draws 0 through 30 hit, which is 31 of 100,
        // and a hit of 99 or more always hits.
        int rnd = UnityEngine.Random.Range(0, 100);
        int hit = GameTools.Float2Int(instance.HitRate * 100);
        bool isHit = false;
        if (rnd >= 0 && rnd <= hit)
        {
            isHit = true;
        }
        return isHit;
    }
    #endregion

    #region Mission
    public static void CheckMissionResult(RayEmitter rayEmitter)
    {
        // The emitter is stored because Invoke passes no arguments; the check runs 0.2 seconds
        // later against the destinations as they are at that moment.
        instance.rayEmitter = rayEmitter;
        instance.Invoke("MissionResult_Invoke", 0.2f);
    }

    private void MissionResult_Invoke()
    {
        bool isFail = false;
        // Any destination still held by an enemy other than a Stranger fails the mission, and both
        // loops stop at the first such enemy.
        for (int i = 0; i < instance.Spawners.Count; i++)
        {
            for (int j = 0; j < instance.Spawners[i].GetDestinations().Count; j++)
            {
                Enemy currentEnemy = instance.Spawners[i].GetDestinations()[j].currentEnemy;
                if (currentEnemy != null)
                {
                    if (currentEnemy.enemyMissionType != EnemyMissionType.Stranger)
                    {
                        isFail = true;
                        break;
                    }
                }
            }
            if (isFail)
            {
                break;
            }
        }

        if (isFail)
        {
            // On failure the sound plays now, and the failure message and game end follow 2
            // seconds later.
            GameUIManager.PlaySniperSound();
            Invoke("MissionFail_Invoke", 2);
        }
        else
        {
            // On success the last bullet flies from the gun to the hit point, and OnMissionFinish
            // runs as its finish callback.
            ShowLastBullet(rayEmitter, OnMissionFinish);
        }
    }

    private void MissionFail_Invoke()
    {
        UIManager.ShowMessageText("Failed to destroy all targets");
        GameUIManager.GetInstance().GameFinish(false);
    }

    private void OnMissionFinish()
    {
        rayEmitter.ShowParticleInSniperMapType();
        GameUIManager.GetInstance().GameFinish(true);
    }

    public static void MissionStart()
    {
        // Starts the timer and switches every non-mission enemy standing at a destination to Idle;
        // mission enemies keep their status.
        instance.isStart = true;
        instance.startTime = Time.time;

        for(int i = 0; i < instance.Spawners.Count; i++)
        {
            for(int j = 0; j < instance.Spawners[i].GetDestinations().Count; j++)
            {
                Enemy currentEnemy = instance.Spawners[i].GetDestinations()[j].currentEnemy;
                if(currentEnemy != null && !currentEnemy.isMissionType)
                {
                    currentEnemy.ChangeStatus(Enemy.EnemyStatus.Idle);
                }
            }
        }
    }

    #endregion

    #region Effect
    public static void SetLastDiedEnemy(Enemy enemy)
    {
        instance.lastDiedEnemy = enemy;
    }

    private void ShowEndCamera()
    {
        Vector3 playerPosition = PlayerManager.GetInstance().GetPosition();
        // Needs SetLastDiedEnemy to have been called; the camera frames the player and that enemy.
        Vector3 enemyPosition = lastDiedEnemy.transform.position;

        SceneManager.ShowEndCamera(playerPosition, enemyPosition, lastDiedEnemy.enemyType);
    }

    private void ShowLastBullet(RayEmitter rayEmitter, BulletFly.OnFinish of)
    {
        // The bullet starts at the current gun's BulletPoint and ends at the point the ray hit.
        Vector3 gunPosition = GunHandler.GetInstance().GetCurrentGun().BulletPoint.transform.position;
        Vector3 hitPoint = rayEmitter.GetHit().point;
        SceneManager.ShowLastBullet(gunPosition, hitPoint, rayEmitter, of);
    }

    public static void CreateBloodEffect(GameObject parent)
    {
        GameObject obj = GameTools.Create("Effects/JiaXue", parent);
        // The effect object is destroyed after 5 seconds.
        Destroy(obj, 5);
    }
    #endregion

    #region Endless

    public static int GetEndlessWaveCount()
    {
        // Counts waves spawned in this endless run across every loop of the wave list.
        return GetInstance().endlessWaveCount;
    }
    #endregion
}
