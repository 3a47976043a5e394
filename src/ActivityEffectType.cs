/// <summary>
/// The effect of an activity; each value is the activity's event id.
/// </summary>
public enum ActivityEffectType
{
    /// <summary>Special patients visit; no percentage.</summary>
    SpecialPatient = 1006,
    /// <summary>Cure steps pay more (a multiplier above 1).</summary>
    MedicineIncrease = 1008,
    /// <summary>Buildings cost less (a multiplier below 1).</summary>
    BuildCostReduce = 1011,
    /// <summary>Cures give more experience.</summary>
    ExpIncrease = 1012,
    /// <summary>More visitors come.</summary>
    VisitorIncrease = 1013,
}
