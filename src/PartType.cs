/// <summary>
/// Kind of equipment an upgrade part belongs to.
/// </summary>
public enum PartType
{
    Weapon,
    Armor
}
