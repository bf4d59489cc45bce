/// <summary>
/// Which slot an equipment choice goes to.
/// </summary>
public enum SelectionType
{
    All,
    MainWeapon,
    DeputyWeapon,
    Armor
}
