/// <summary>
/// Four implicit values, from Nomal as 0 up to Special as 3.
/// </summary>
public enum MsgCenterPanel
{
    Nomal,
    Resign,
    Thanks,
    Special
}
