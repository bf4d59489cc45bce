/// <summary>
/// How the guide finger points at its target: moving to a position, or pulsing in scale.
/// </summary>
public enum FingerType
{
    Position,
    Scale
}
