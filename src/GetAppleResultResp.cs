/// <summary>
/// Reply to a purchase receipt check; data.isSucceeded holds the outcome as an int.
/// </summary>
public class GetAppleResultResp : Resp
{
    public GetApplePayResultData data;
}
public class GetApplePayResultData
{
    public int isSucceeded;
}
