using LianMap;

/// <summary>
/// A clerk's data from JSON (ability, extraAbility, charm, extraCharm, energy), bound to the
/// clerk whose body uses it.
/// </summary>
public class ClerkInfo
{
    public int ability;
    public int extraAbility;
    public int charm;
    public int extraCharm;
    public int energy;
    public LianMapClerk clerk { get; private set; }

    public ClerkInfo(JsonValue json)
    {
        ability = json.Get("ability").GetInt();
        extraAbility = json.Get("extraAbility").GetInt();
        charm = json.Get("charm").GetInt();
        extraCharm = json.Get("extraCharm").GetInt();
        energy = json.Get("energy").GetInt();
    }

    public void BindClerk(LianMapClerk clerk)
    {
        this.clerk = clerk;
    }
}
