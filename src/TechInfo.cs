/// <summary>
/// One research field of a player: the level reached and, while the next level is being
/// researched, the server time it ends (0 when nothing runs).
/// </summary>
public class TechInfo
{
    public ScienceType Id;
    public int level;
    public long levelUpEndTime;

    public TechInfo(ScienceType id, int level, long levelUpEndTime)
    {
        Id = id;
        this.level = level;
        this.levelUpEndTime = levelUpEndTime;
    }
}
