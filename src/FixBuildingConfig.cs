/// <summary>
/// A fixed building of the hospital (not placed by the player), opened at a player level.
/// </summary>
public class FixBuildingConfig
{
    public FixBuildingType type;
    public int openLevel_;
}
