using System.Collections.Generic;

/// <summary>
/// One level of a research field from Config/TechnologyConfig: the player level it needs, what
/// reaching it costs and takes (seconds), and the patients it adds.
/// </summary>
public class TechnologyConfig
{
    public ScienceType id;
    public int level;
    public int unlockLevel;
    public CostInfo costInfo;
    public long costTime;
    public List<int> patientIds = new List<int>();

    public TechnologyConfig(JsonValue json)
    {
        id = (ScienceType)json.Get("id").GetInt();
        level = json.Get("level").GetInt();
        unlockLevel = json.Get("unlockLevel").GetInt();
        costInfo = new CostInfo(json.Get("cost"));
        costTime = json.Get("costTime").GetLong();
        JsonValue ids = json.Get("patientIds");
        for (int i = 0; i < ids.GetLength(); i++)
        {
            patientIds.Add(ids.Get(i).GetInt());
        }
    }
}
