/*
 * Runs a timed shooting round. Awake registers the instance, loads the target prefab, finds the
 * player point and collects TargetGroup children named Group0, Group1 and so on. Start raises the
 * first group at once, and each raise schedules the next one through Invoke after
 * GroupInvertalTime. After Size raises, it waits one more interval and reports a finished game to
 * GameUIManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class TargetManager : MonoBehaviour
{
    public float GroupInvertalTime;
    public float TargetInvertalTime;

    public float TargetLifeTime;
    public int Size;

    private GameObject targetPrefab;

    private Destination playerPoint;

    //所有的小组
    private List<TargetGroup> groups = new List<TargetGroup>();
    private int groupIndex;

    //生成的小组数
    private int groupCount;

    private static TargetManager instance; 


    private void Awake() 
    {
        instance = this;
        InitTargetPrefab();
        InitPlayerPoint();
        InitGroups();
    }

    private void Start() 
    {
        TargetsStandUp_Invoke();
    }

    public static TargetManager GetInstance()
    {
        return instance;
    }

    //目标站起
    private void TargetsStandUp()
    {
        if (groupCount < Size)
        {
            Invoke("TargetsStandUp_Invoke", GroupInvertalTime);
        }
        else
        {
            Invoke("End_Invoke", GroupInvertalTime);
        }
    }

    private void TargetsStandUp_Invoke()
    {
        groupCount++;
        // Groups are reused in order: with 3 groups and Size 5, they rise as 0, 1, 2, 0, 1.
        groups[groupIndex++].Init(TargetInvertalTime, TargetLifeTime);
        if (groupIndex >= groups.Count)
        {
            groupIndex = 0;
        }
        TargetsStandUp();
    }

    //射击完成结束
    private void End_Invoke() 
    {
        GameUIManager.GetInstance().GameFinish(true);
    }

    //初始化目标预制
    private void InitTargetPrefab()
    {
        targetPrefab = Resources.Load("Target/TargetObject") as GameObject;
    }

    //获取目标预制
    public static GameObject GetTargetPrefab()
    {
        // The static getters read fields set in Awake, so they depend on Awake having run.
        return instance.targetPrefab;
    }

    //初始化玩家点
    private void InitPlayerPoint()
    {
        playerPoint = GameTools.GetComponent<Destination>(gameObject, "Scene/Points/PlayerPoint");
    }

    //获取玩家点
    public static Destination GetPlayerPoint()
    {
        return instance.playerPoint;
    }


    //初始化小组
    private void InitGroups()
    {
        // The loop has no bound and stops at the first missing GroupN, so group numbers must run
        // unbroken from 0.
        for (int i = 0; ; i++)
        {
            Transform trans = transform.FindChild("Scene/Points/Groups/Group" + i);
            if (trans == null)
            {
                break;
            }
            groups.Add(trans.GetComponent<TargetGroup>());
        }
    }
}
