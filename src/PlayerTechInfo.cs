using System.Collections.Generic;

/// <summary>
/// A player's research, one TechInfo per field, from the profile's techInfo list. A field the
/// list leaves out is at level 1.
/// </summary>
public class PlayerTechInfo
{
    public Dictionary<ScienceType, TechInfo> configDic = new Dictionary<ScienceType, TechInfo>();

    public PlayerTechInfo(JsonValue list)
    {
        for (int i = 0; i < list.GetLength(); i++)
        {
            JsonValue json = list.Get(i);
            ScienceType id = (ScienceType)json.Get("id").GetInt();
            configDic[id] = new TechInfo(id, json.Get("level").GetInt(), json.Get("levelUpEndTime").GetLong());
        }
    }

    public TechInfo GetInfo(ScienceType id)
    {
        if (!configDic.ContainsKey(id))
        {
            configDic[id] = new TechInfo(id, 1, 0);
        }
        return configDic[id];
    }

    /// <summary>
    /// Sets the field to the config's level and ends its level-up.
    /// </summary>
    public void UpdateInfo(ScienceType id, TechnologyConfig config)
    {
        if (config == null)
        {
            return;
        }
        TechInfo info = GetInfo(id);
        info.level = config.level;
        info.levelUpEndTime = 0;
    }

    /// <summary>
    /// The end time of the field's level-up (server seconds), 0 when none runs.
    /// </summary>
    public long GetCdTime(ScienceType id)
    {
        TechInfo info;
        return configDic.TryGetValue(id, out info) ? info.levelUpEndTime : 0;
    }
}
