/// <summary>
/// The weapon offer shown after a try-weapon level; it works as any other offer window.
/// </summary>
public class SaleGuideTryWeapon : SaleInfo
{
}
