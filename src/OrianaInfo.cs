/// <summary>
/// Oriana's data, an elite clerk's.
/// </summary>
public class OrianaInfo : ClerkInfo
{
    public OrianaInfo(JsonValue json) : base(json)
    {
    }
}
