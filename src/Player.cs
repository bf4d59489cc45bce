/// <summary>
/// Holds three integer values, quality, damage and hp, with no behavior.
/// </summary>
public class Player
{
    public int quality;
    public int damage;
    public int hp;
}
