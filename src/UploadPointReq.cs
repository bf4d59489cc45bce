/// <summary>
/// A survival run's result: waves survived (counts) and enemies killed (hits), named as in Rank.
/// </summary>
public class UploadPointReq:Req
{
    public int counts;
    public int hits;
}
