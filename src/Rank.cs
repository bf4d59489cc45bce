/// <summary>
/// One survival rank entry from the server: place, nickname, waves (counts) and kills (hits).
/// </summary>
public class Rank
{
    public int rank;
    public string nickname;
    public int counts;
    public int hits;
}
