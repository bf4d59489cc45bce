/*
 * Manages the daily task list stored in the player data. Refresh rebuilds one task per configured
 * entry, Check adds progress when game events report in, and Finished pays the rewards and moves a
 * task to its next stage. Tasks are looked up by casting a MissionType to a list position, so the
 * order Refresh builds must match that enum. Each change goes through UpdateMission, which
 * notifies listeners and then saves the player data.
 */
using UnityEngine;
using System;


/// <summary>
/// 任务管理类。
/// </summary>
public class MissionManager : MonoBehaviour
{
    /// <summary>
    /// Listeners hooked here are called by UpdateMission after each progress or stage change. The
    /// static field is null when nothing has subscribed.
    /// </summary>
    public delegate void OnUpdateMission();
    public static OnUpdateMission onUpdateMission;

    /// <summary>
    /// 刷新今天的任务。
    /// </summary>
    public static void Refresh()
    {
        // Clearing first drops all progress, stages and unclaimed finishes, so every task restarts
        // at step 0 with count 0.
        SystemManager.GetPlayerData().todayMissions.Clear();
        for (int i = 0; i < GameConst.missionInfo.Length; i++)
        {
            Mission mission = new Mission();
            mission.mode = MissionMode.Today;
            mission.index = i;
            mission.title = GameConst.missionTitle[i];
            // One stage per entry in this task's info list. IsFinishAllStep stops counting once
            // step reaches this value.
            mission.finishStep = GameConst.missionInfo[i].Length;

            string[] rewards = GameConst.missionReward[i];
            for (int j = 0; j < rewards.Length; j++)
            {
                // The reward config alternates type name and amount, so only even positions start
                // a reward and the next slot holds its count. An array of Coin, 100, Gem, 5 gives
                // two rewards.
                if (j % 2 == 0)
                {
                    MissionReward reward = new MissionReward((MissionRewardType)Enum.Parse(typeof(MissionRewardType),
                        rewards[j]), GameTools.String2Int(rewards[j + 1]));
                    mission.rewards.Add(reward);
                }
            }
            // Tasks are added in index order, so list position i holds the task with index i,
            // which GetMission relies on.
            SystemManager.GetPlayerData().todayMissions.Add(mission);
        }
    }

    /// <summary>
    /// 每日任务要检测完成度的事件调用。
    /// </summary>
    /// <param name="type">每日任务类型。</param>
    /// <param name="count">每日任务数量。</param>
    public static void Check(MissionType type, int count = 1)
    {
        Mission mission = GetMission(type);
        // A finished task waits for its reward to be claimed before it counts further, and a task
        // past its last stage does not count again.
        if (mission.isFinish || IsFinishAllStep(mission))
        {
            return;
        }
        mission.count += count;
        // The target depends on the current stage. With a target of 100 and a count of 99, one
        // more event reaches 100 and marks the task finished.
        if (mission.count >= GetTargetCount(mission))
        {
            mission.isFinish = true;
        }
        UpdateMission();
    }

    public static void UpdateMission()
    {
        if (onUpdateMission != null)
        {
            onUpdateMission();
        }
        SystemManager.UpdatePlayerData();
    }


    /// <summary>
    /// 获取每日任务。
    /// </summary>
    /// <param name="type">每日任务类型。</param>
    /// <returns>每日任务。</returns>
    public static Mission GetMission(MissionType type)
    {
        return SystemManager.GetPlayerData().todayMissions[(int)type];
    }

    /// <summary>
    /// 判断是否有每日任务已经达成。
    /// </summary>
    /// <returns>True为有，False为没有。</returns>
    public static bool IsHaveMissionFinished()
    {
        // Scans the first 15 task types by position, so the list must hold at least 15 tasks.
        for (int i = 0; i < 15; i++)
        {
            if (GetMission((MissionType)i).isFinish)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 任务完成。
    /// </summary>
    public static void Finished(Mission mission)
    {
        // The reward is paid before Reset, so the stage being claimed is the one rewarded. Reset
        // then advances the stage, and UpdateMission saves the result.
        GetReward(mission);
        Reset(mission);
        UpdateMission();
    }

    /// <summary>
    /// 重制任务。
    /// </summary>
    /// <param name="mission">选择的任务。</param>
    private static void Reset(Mission mission)
    {
        mission.count = 0;
        // Advancing the step makes GetTargetCount return the next stage's target, and clearing
        // isFinish lets Check count again.
        mission.step++;
        mission.isFinish = false;
    }

    /// <summary>
    /// 获取任务的目标数。
    /// </summary>
    /// <param name="mission"></param>
    /// <returns></returns>
    public static int GetTargetCount(Mission mission)
    {
        return GameConst.missionTargetCount[mission.index][mission.step];
    }

    /// <summary>
    /// 奖励发放。
    /// </summary>
    /// <param name="mission">选择的任务。</param>
    public static void GetReward(Mission mission)
    {
        var rewards = mission.rewards;
        // Each reward is credited and queued as a hint, and types missing from the switch are
        // skipped. The queued hints are shown together once, by ShowMessageHint, after the loop.
        for (int i = 0; i < rewards.Count; i++)
        {
            switch (mission.rewards[i].type)
            {
                case MissionRewardType.Coin:
                    SystemManager.AddCoin(rewards[i].count);
                    SystemManager.AddHint(HintType.Coin, rewards[i].count, 0);
                    break;
                case MissionRewardType.Gem:
                    SystemManager.AddGem(rewards[i].count);
                    SystemManager.AddHint(HintType.Gem, rewards[i].count, 0);
                    break;
                case MissionRewardType.Blood:
                    PropManager.AddProp(PropType.Blood, rewards[i].count);
                    SystemManager.AddHint(HintType.Blood, rewards[i].count, 0);
                    break;
                case MissionRewardType.Grenade:
                    PropManager.AddProp(PropType.Grenade, rewards[i].count);
                    SystemManager.AddHint(HintType.Grenade, rewards[i].count, 0);
                    break;
            }
        }
        UIManager.ShowMessageHint();
    }

    /// <summary>
    /// 判断是否已完成所有阶段性任务。
    /// </summary>
    /// <param name="mission">选择的任务。</param>
    /// <returns>True表示已全部完成，False表示没有全部完成。</returns>
    private static bool IsFinishAllStep(Mission mission)
    {
        return mission.step >= mission.finishStep;
    }

    /// <summary>
    /// 点击前往。
    /// </summary>
    /// <param name="mission"></param>
    public static void Go(Mission mission)
    {
        switch (mission.mode)
        {
            case MissionMode.Map:
                UIManager.GoModeGeneral();
                break;
            case MissionMode.Endless:
                UIManager.GoModeEndless();
                break;
            case MissionMode.Today:
                // Daily tasks store their MissionType as the index, so the cast recovers the type
                // and picks the screen where the player can make progress on it.
                switch ((MissionType)mission.index)
                {
                    case MissionType.LevelWin:
                    case MissionType.HeadShot:
                    case MissionType.UseGrenade:
                    case MissionType.UseRevive:
                    case MissionType.UseSupport:
                    case MissionType.UseBlood:
                        UIManager.GoModeGeneral();
                        break;
                    case MissionType.KillEnemy:
                        UIManager.GoModeEndless();
                        break;
                    case MissionType.UpgradeLevelWeapon:
                    case MissionType.UpgradeLevelArmor:
                    case MissionType.UpgradeQualityWeapon:
                        UIManager.GetInstance().ShowUpgradePanel();
                        break;
                    case MissionType.BuyGem:
                        UIManager.ShowCurrencyShop();
                        break;
                    case MissionType.GetGrenade:
                        // The shop target is written to the static fields before ShowPanel, so it
                        // is already in place when the panel opens. GetWeapon sets only the
                        // category, not a specific item.
                        GameConst.equipmentType = EquipmentType.Prop;
                        GameConst.shopEquipment = EquipmentManager.GetProp(PropType.Grenade);
                        UIManager.GetInstance().ShowPanel("Panel_Shop");
                        break;
                    case MissionType.GetBlood:
                        GameConst.equipmentType = EquipmentType.Prop;
                        GameConst.shopEquipment = EquipmentManager.GetProp(PropType.Blood);
                        UIManager.GetInstance().ShowPanel("Panel_Shop");
                        break;
                    case MissionType.GetSupport:
                        GameConst.equipmentType = EquipmentType.Prop;
                        GameConst.shopEquipment = EquipmentManager.GetProp(PropType.Support);
                        UIManager.GetInstance().ShowPanel("Panel_Shop");
                        break;
                    case MissionType.GetWeapon:
                        GameConst.equipmentType = EquipmentType.LightWeapon;
                        UIManager.GetInstance().ShowPanel("Panel_Shop");
                        break;
                }
                break;
        }
    }
}
