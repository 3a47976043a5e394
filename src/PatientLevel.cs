using UnityEngine;


/// <summary>
/// Levels whose values are 0, then 80 to 130 in steps of 10.
/// </summary>
public enum PatientLevel
{
    patient_control_0 = 0,
    patient_control_1 = 80,
    patient_control_2 = 90,
    patient_control_3 = 100,
    patient_control_4 = 110,
    patient_control_5 = 120,
    patient_control_6 = 130
}
