/// <summary>
/// Base for every request; each new one captures the player's current name as nickname.
/// </summary>
public class Req
{
    public string nickname = SystemManager.GetPlayerData().name;
}
