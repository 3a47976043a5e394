/// <summary>
/// A rune the player owns: what it affects (type) and its config.
/// </summary>
public class RuneInfo
{
    public GoodsEffectType type;
    public RuneConfig config;
}
