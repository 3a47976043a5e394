/// <summary>
/// Mercy's data, an elite clerk's.
/// </summary>
public class MercyInfo : ClerkInfo
{
    public MercyInfo(JsonValue json) : base(json)
    {
    }
}
