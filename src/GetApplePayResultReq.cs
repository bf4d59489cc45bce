/// <summary>
/// Request carrying a purchase receipt, money amount, status and environment string.
/// </summary>
public class GetApplePayResultReq : Req
{
    public string receipt;
    public int money;

    public string status;

    public string environment;
}
