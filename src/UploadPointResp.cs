/// <summary>
/// Reply to a point upload, with only the common reply fields.
/// </summary>
public class UploadPointResp:Resp
{
}
