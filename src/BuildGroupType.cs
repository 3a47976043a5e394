/// <summary>
/// What a building is for; cure steps differ by group. None covers objects such as garbage.
/// </summary>
public enum BuildGroupType
{
    None = 0,
    Reception = 1,
    DiagnosisRoom = 2,
    TreatmentRoom = 3,
}
