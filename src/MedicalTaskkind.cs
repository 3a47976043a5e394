/// <summary>
/// Four kinds numbered 1 to 4; zero matches no member.
/// </summary>
public enum MedicalTaskkind
{
    open = 1,
    Unopen,
    openSelf,
    other
}
