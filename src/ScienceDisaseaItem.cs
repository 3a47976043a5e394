using UnityEngine;

/// <summary>
/// One patient in the research upgrade dialog's lists: the patient's name.
/// </summary>
public class ScienceDisaseaItem : MonoBehaviour
{
    public UILabel nameLab;

    public void Refresh(int patientId)
    {
        nameLab.text = LanguageManager.GetInstance().GetText("patient_name_" + patientId);
    }
}
