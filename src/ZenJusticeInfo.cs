/// <summary>
/// ZenJustice's data, an elite clerk's.
/// </summary>
public class ZenJusticeInfo : ClerkInfo
{
    public ZenJusticeInfo(JsonValue json) : base(json)
    {
    }
}
