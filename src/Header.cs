/// <summary>
/// Message header that pairs a command number with a long timestamp.
/// </summary>
public class Header
{
    public int cmd;
    public long time;
}
