/// <summary>
/// Other purchases reported to analytics by name.
/// </summary>
public enum OtherEventType
{
    Power
}
