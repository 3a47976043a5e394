/// <summary>
/// Four patient states numbered 1 to 4; a default zero matches none.
/// </summary>
public enum PatientState
{
    Leave = 1,
    Dead,
    Cure,
    KickOut
}
