/// <summary>
/// 关卡统计数据
/// </summary>
public class LevelStatistics
{
    /// <summary>
    /// StatisticsManager builds this at level end. HP arrives as remaining over maximum HP, e.g.
    /// 0.75, and multiKill as the largest kill count reported.
    /// </summary>
    public LevelStatistics(bool killAll, int headShot, float HP, float useTime,int multiKill)
    {
        this.killAll = killAll;
        this.headShot = headShot;
        this.HP = HP;
        this.useTime = useTime;
        this.multiKill = multiKill;
    }

	public bool killAll;       //   1 全部歼灭
	public int headShot;        //   2爆头数
	public float HP;           //   3 HP剩余数
	public float useTime;       //   4 指定时间内完成
	public int multiKill;      //   5 连杀数
}
