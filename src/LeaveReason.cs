/// <summary>
/// Five leave reasons with implicit values 0 to 4.
/// </summary>
public enum LeaveReason
{
    CureFailByRate,
    CureFailByScience,
    Angry,
    BeKickOut,
    ScareAwayByDeath
}
