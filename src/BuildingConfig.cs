/// <summary>
/// One building kind from Resources/Config/BuildingConfig.json.
/// </summary>
public class BuildingConfig
{
    public int id;
    public string name;
    public BuildGroupType groupType;
    /// <summary>Coins a finished cure step in this building pays on top of the clerk's ability.</summary>
    public int cureProcessEndExtra;
}
