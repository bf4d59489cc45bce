/// <summary>
/// Reply to a payment result query; data.isSucceeded holds the outcome as an int.
/// </summary>
public class GetWeChatPayResultResp : Resp
{
    public GetWeChatPayResultData data;
}
public class GetWeChatPayResultData
{
    public int isSucceeded;
}
