/// <summary>
/// Request carrying one PK result's win, lost and point values.
/// </summary>
public class UploadPKResultReq:Req
{
    public int win;         
    public int lost;        
    public int point; 
}
