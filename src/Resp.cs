/// <summary>
/// Common reply fields: command, result code, time and description text.
/// </summary>
public class Resp
{
    public int cmd;
    public int code;
    public long time;
    public string desc;
}
