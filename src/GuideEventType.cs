/// <summary>
/// Tutorial events reported to analytics.
/// </summary>
public enum GuideEventType
{
    First_Mode_General,
    First_Ready,
    First_TryWeapon,
    Second_TryWeapon
}
