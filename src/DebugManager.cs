/*
 * Holds inspector toggles that override normal game behaviour for testing, and exposes them
 * through static methods that read one registered instance. Awake stores the component in a static
 * field, so every accessor needs that Awake to have run first and reads the most recently awakened
 * instance. Most accessors return their flag directly; a few turn a flag into a value: an opened
 * map gets three stars, a finished guide gives index 100, muted sound forces 0, and the server
 * address switches to the test one.
 */
using UnityEngine;


public class DebugManager : MonoBehaviour
{
    public bool isClearArchive;
    public bool isCompleteGuide = false;
    public bool isOpenAllMap = false;
    public bool isOpenAllChapter = false;
    public bool isOpenOtherMode = false;
    public bool isCloseSound = false;
    public bool isMoreCurrency = false;
    public bool isMoreExpCards = false;
    public bool isPlayerInvincible = false;
    public bool isOpenSale = false;
    public bool isTestURL = false;
    public string serverURL;
    public string testServerURL;

    private static DebugManager instance;

    void Awake()
    {
        instance = this;
    }

    public static bool IsResetData()
    {
        return instance.isClearArchive;
    }

    public static bool IsOpenMap(Map map)
    {
        if (instance.isOpenAllMap)
        {
            // This is a side effect: with all maps open, the map passed in has its starCount
            // overwritten to 3 before true is returned.
            map.starCount = 3;
            return true;
        }
        else
            return map.difficulty == MapDifficulty.Normal && map.index == 0;
    }

    public static bool IsOpenChapter()
    {
        return instance.isOpenAllChapter;
    }

    public static int GetGuideIndex()
    {
        if(instance.isCompleteGuide)
        {
            return 100;
        }
        return 0;
    }

    public static int GetSoundValue(bool isOn)
    {
        if (instance.isCloseSound)
        {
            return 0;
        }
        // Gives 1 for on and 0 for off, unless isCloseSound forces 0 either way.
        return isOn ? 1 : 0;
    }

    public static bool MoreExpCards()
    {
        return instance.isMoreExpCards;
    }

    public static bool IsTestURL()
    {
        return instance.isTestURL;
    }

    /// <summary>
    /// The game server's address as the scene sets it: the test server's while isTestURL is on.
    /// </summary>
    public static string GetServerURL()
    {
        return IsTestURL() ? instance.testServerURL : instance.serverURL;
    }

    public static bool IsOpenOtherMode()
    {
        return instance.isOpenOtherMode;
    }

    public static bool IsPlayerInvincible()
    {
        return instance.isPlayerInvincible;
    }

    public static bool IsMoreCurrency()
    {
        return instance.isMoreCurrency;
    }

    public static bool IsOpenSale()
    {
        return instance.isOpenSale;
    }
}
