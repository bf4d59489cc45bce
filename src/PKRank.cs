/// <summary>
/// A player's PK standing from the server: score points and win and loss counts.
/// </summary>
public class PKRank
{
    public int point;
    public int win;
    public int lost;
}
