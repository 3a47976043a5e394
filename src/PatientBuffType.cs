/// <summary>
/// Seven patient buff kinds numbered 1 to 7; zero is undefined.
/// </summary>
public enum PatientBuffType
{
    SeriousIllness = 1,
    Complication,
    DrugResistance,
    Rare,
    UnmentionableDisease,
    Deterioration,
    Irritability
}
