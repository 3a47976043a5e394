/// <summary>
/// Task status values 0 to 3; noStart is the default.
/// </summary>
public enum MedicalTaskStatus
{
    noStart,
    start,
    compelete,
    giveUp
}
