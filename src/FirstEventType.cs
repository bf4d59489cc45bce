/// <summary>
/// First-time events reported to analytics by name.
/// </summary>
public enum FirstEventType
{
    EnterPK
}
