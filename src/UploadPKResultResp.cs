/// <summary>
/// Reply to a PK result upload, with only the common reply fields.
/// </summary>
public class UploadPKResultResp:Resp
{
}
