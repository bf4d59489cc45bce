/// <summary>
/// Payment result query identified by out_trade_no and prepay_id strings.
/// </summary>
public class GetWeChatPayResultReq : Req
{
    public string out_trade_no;
    public string prepay_id;
}
