using System.Collections.Generic;


/// <summary>
/// 任务的基本数据。
/// </summary>
public class Mission
{
    /// <summary>
    /// 任务的模式。
    /// </summary>
    public MissionMode mode;

    /// <summary>
    /// 任务的标题。
    /// </summary>
    public string title;
    
    /// <summary>
    /// 任务目标说明。
    /// </summary>
    public string info;

    /// <summary>
    /// 任务的下标。
    /// 任务下标同任务相应的游戏模式关笼信息对应一致。
    /// </summary>
    public int index;

    /// <summary>
    /// 是否已完成当前任务阶段。
    /// </summary>
    public bool isFinish;

    /// <summary>
    /// 任务的阶段。
    /// </summary>
    public int step;

    /// <summary>
    /// 需完成任务的当前阶段。
    /// </summary>
    public int finishStep;

    /// <summary>
    /// 相应任务模式下保存的数据。
    /// 比如需要达成100次暴击，count就表示暴击数，之后暴击会让count自增，并判断是否达成100次爆击。
    /// </summary>
    public int count;

    /// <summary>
    /// 任务的奖励。
    /// </summary>
    public List<MissionReward> rewards = new List<MissionReward>();
}

/// <summary>
/// One reward line of a mission. Each pair of cells in a GameConst.missionReward row becomes one
/// instance.
/// </summary>
public class MissionReward
{
    /// <summary>
    /// 任务奖励的类型。
    /// </summary>
    public MissionRewardType type;

    /// <summary>
    /// 任务奖励的数量。
    /// </summary>
    public int count;

    public MissionReward() { }

    public MissionReward(MissionRewardType type, int count)
    {
        this.type = type;
        this.count = count;
    }
}
