/// <summary>
/// One activity's effect from Resources/Config/ActivityConfig.json (id = the event id).
/// </summary>
public class ActivityEffectInfo
{
    public int id;
    /// <summary>A multiplier: 1.25 pays 25% more, 0.8 costs 20% less.</summary>
    public float effectValue;
}
