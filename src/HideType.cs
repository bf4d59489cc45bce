/// <summary>
/// Pose at a cover point: crouched behind it, or leaning out to its left or right.
/// </summary>
public enum HideType
{
    Hide,
    Left,
    Right
}
