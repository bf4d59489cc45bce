/// <summary>
/// Exp card sizes; the value indexes GameConst.expCardData and expCardName.
/// </summary>
public enum ExpCardType
{
    Small,
    Middle,
    Large
}
