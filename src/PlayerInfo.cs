/// <summary>
/// The player's identity and level, from the profile.
/// </summary>
public class PlayerInfo
{
    private static PlayerInfo instance;

    private string uid = string.Empty;
    private string gpId = string.Empty;
    private int level;

    public static PlayerInfo GetInstance()
    {
        // The instance is created on first use and then kept, so every caller reads the same
        // values.
        if (instance == null)
        {
            instance = new PlayerInfo();
        }
        return instance;
    }

    /// <summary>
    /// Until this runs, GetUid and GetGpId return string.Empty and GetLevel returns 0; each call
    /// overwrites all three fields.
    /// </summary>
    public void InitData(JsonValue profile)
    {
        uid = profile.Get("uid").GetString();
        gpId = profile.Get("gpId").GetString();
        level = profile.Get("level").GetInt();
    }

    public int GetLevel()
    {
        return level;
    }

    public string GetGpId()
    {
        return gpId;
    }

    public string GetUid()
    {
        return uid;
    }
}
