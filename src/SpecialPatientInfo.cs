using System.Collections.Generic;

/// <summary>
/// What makes a patient special: its buffs, each with its config.
/// </summary>
public class SpecialPatientInfo
{
    public List<PatientBuffType> buffs = new List<PatientBuffType>();

    public bool HasBuff(PatientBuffType type)
    {
        return buffs.Contains(type);
    }

    public PatientBuffConfig GetBuffConfig(PatientBuffType type)
    {
        return PatientBuffConfig.Get(type);
    }
}
