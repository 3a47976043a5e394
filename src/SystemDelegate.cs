/// <summary>
/// The game's shared callback shapes.
/// </summary>
public class SystemDelegate
{
    public delegate void VoidDelegate();

    public delegate void NetDelegate(JsonValue json);
}
