/// <summary>
/// One exp card the player owns; type is an ExpCardType value and exp the experience it gives.
/// </summary>
public class ExpCard
{
    public int type;
    public int exp;
    public bool isSelect;
}
