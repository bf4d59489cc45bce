/// <summary>
/// Campaign difficulties; the value indexes the per-difficulty tables (DIFFCULTY_COUNT = 3).
/// </summary>
public enum MapDifficulty
{
    Normal,
    Hard,
    Elite
}
