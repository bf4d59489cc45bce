/// <summary>
/// Equipment quality tiers, lowest first.
/// </summary>
public enum EquipmentQuality
{
    White = 0,
    Green = 1,
    Blue = 2,
    Purple = 3
}
