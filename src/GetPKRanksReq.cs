/// <summary>
/// Empty PK ranking request carrying only the inherited nickname.
/// </summary>
public class GetPKRanksReq : Req
{ 
}
