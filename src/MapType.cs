/// <summary>
/// Map kinds. Campaign maps are mode 0 of GameConst.mapData, named General, NormalMap and World by the code.
/// </summary>
public enum MapType
{
    General = 0,
    NormalMap = 0,
    World = 0,
    Try = 1,
    Sniper = 2,
    Boss = 4,
    Endless,
    PK,
    Tank,
    Target
}
