/// <summary>
/// A stack of upgrade parts: type is the PartType, quality the part quality, location the slot
/// (PART_COUNT = 3) and count how many the player holds.
/// </summary>
public class UpgradePart
{
    public int type;
    public int quality;
    public int location;
    public int count;
    public string name;

    public UpgradePart()
    {
    }

    public UpgradePart(int type, int quality, int location, int count)
    {
        this.type = type;
        this.quality = quality;
        this.location = location;
        this.count = count;
    }
}
