/// <summary>
/// Uploads the player's PK profile: id, name, level, HP and team, with the id, level and firing
/// stats of the first weapon and the id and stats of the second.
/// </summary>
public class UpdatePKDataReq:Req
{
    public string playerid;
    public int hp;
    public int team;
    public int weapon1;
    public int weapon1lv;
    public string playername;
    public int lv;

    public int fire;
    public int chc1;
    public int clip1;
    public int reclipspeed1;
    public int trajectory1;

    public int weapon2;
    public int chc2;
    public int clip2;
    public int reclipspeed2;
    public int trajectory2;
}
