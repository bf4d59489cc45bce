/// <summary>
/// Data kept beside the profile: the daily time line.
/// </summary>
public class GameData
{
    public TimeLine timeLine = new TimeLine();
}
