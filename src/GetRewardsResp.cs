/*
 * Reward list reply; each entry gives a type, item id and count.
 */
using System.Collections.Generic;

public class GetRewardsResp:Resp
{
    public List<RewardsData> data;
}
public class RewardsData
{
    public int types;
    public int itemid;
    public int num;
}
