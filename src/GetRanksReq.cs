/// <summary>
/// Empty ranking request carrying only the inherited nickname.
/// </summary>
public class GetRanksReq:Req
{
}
