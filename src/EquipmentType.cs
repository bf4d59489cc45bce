/// <summary>
/// Equipment kinds; weapon rows of GameConst.weaponData carry LightWeapon, HeavyWeapon or Sniper as lockIndex.
/// </summary>
public enum EquipmentType
{
    LightWeapon = 0,
    HeavyWeapon = 1,
    Sniper = 2,
    Armor = 3,
    Prop = 4,
    Sale = 5
}
