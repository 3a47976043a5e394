/// <summary>
/// One building the player owns (on the map or in the warehouse).
/// </summary>
public class BuildingInfo
{
    public int uid;
    public BuildingConfig config;

    public BuildingInfo(int uid, BuildingConfig config)
    {
        this.uid = uid;
        this.config = config;
    }

    public int GetCureProcessEndExtra()
    {
        return config.cureProcessEndExtra;
    }
}
