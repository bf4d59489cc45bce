/// <summary>
/// Reward query request that adds an imei string to the nickname.
/// </summary>
public class GetRewardsReq:Req
{
    public string imei;
}
