/// <summary>
/// Battle prop kinds, in the order of the GameConst.props rows (blood 0, support 1, grenade 2).
/// </summary>
public enum PropType
{
    Blood = 0,
    Support = 1,
    Grenade = 2
}
