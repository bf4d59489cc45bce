/*
 * Sets up a game scene. Awake creates the map for GameConst.mapType, then the player or tank
 * manager prefab, then the game UI. Start advances the tutorial and starts level analytics for
 * story maps. The two static helpers spawn the end camera and the last-bullet replay as prefabs
 * with no parent.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour
{
    void Awake()
    {
        LoadResources();
    }

    void Start()
    {
        if (GuideManager.IsInStep(4))   // 加载完成，如果在第一关的步骤，执行消除加载界面步骤
            GuideManager.StepContinue();

        if (GameConst.mapType != MapType.Endless && GameConst.mapType != MapType.PK && GameConst.mapType != MapType.Tank)
        {
            Map currentMap = GameConst.currentMap;
            // The label is 1-based: chapter 0, progress 2 and difficulty value 1 give "1-3-2".
            UmengManager.SetLevelName((currentMap.chapter + 1) + "-" + (currentMap.progress + 1) + "-" + (int)(currentMap.difficulty + 1));   // 友盟统计（关卡）
            UmengManager.StartLevel();
        }
    }

    /// <summary>
    /// 加载资源
    /// </summary>
    private void LoadResources()
    {
        // The player is created before the UI, so the player objects already exist when the game
        // UI is created.
        LoadScene(); // 加载场景
        LoadPlayer(); //加载角色
        LoadUI();    // 加载UI
    }

    public static void ShowEndCamera(Vector3 start, Vector3 end, int enemyType)
    {
        var temp = GameTools.Create("Player/EndCamera", null);
        temp.GetComponent<EndCamera>().Show(start, end, enemyType);
    }

    public static void ShowLastBullet(Vector3 start, Vector3 end, RayEmitter ray, BulletFly.OnFinish of)
    {
        var temp = GameTools.Create("Bullets/Bullets_Show", null);
        temp.GetComponent<BulletFly>().Init(start, end, ray, of);
    }

    private void LoadScene()
    {
        string mapPath;

        if (GameConst.mapType == MapType.Endless)                                                       // 如果非剧情，加载指定地图
            mapPath = "Scenes/Endless";
        else if (GameConst.mapType == MapType.PK)
            mapPath = "Scenes/Pk";
        else if (GameConst.mapType == MapType.Tank)
            mapPath = "Scenes/Test";
        else
        {
            // Column 3 of the row for the 1-based levelID holds the scene name. Hard and Elite
            // append a suffix; Elite, for example, gives the name followed by " h".
            mapPath = "Scenes/" + GameConst.mapData[GameConst.levelID - 1, 3];

            if (GameConst.currentDifficulty == MapDifficulty.Hard)
                mapPath += " n";
            else if (GameConst.currentDifficulty == MapDifficulty.Elite)                                  // 如果是精英模式
                mapPath += " h";
        }

        // The map is created under this object, unlike the player and UI prefabs, which are
        // created with no parent.
        GameTools.Create(mapPath, gameObject);            // 加载指定的地图
    }

    private void LoadUI()
    {
        GameTools.Create("UI/GameUIManager",null);
    }

    public static void LoadPlayer()
    {
        if(GameConst.mapType==MapType.Tank)
            GameTools.Create("Player/TankManager", null);          //自身
        else
            GameTools.Create("Player/PlayerManager", null);          //自身
    }
}
