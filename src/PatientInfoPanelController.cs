using UnityEngine;

/// <summary>
/// The panel a tap on a patient opens: who it is, which step of how many it is at and its cure
/// process.
/// </summary>
public class PatientInfoPanelController : MonoBehaviour
{
    public const string OBJ_PATH = "GuiPrefab/Panel_PatientInfo";
    public UILabel nameLab;
    public UILabel stepLab;
    public UILabel processLab;

    public static PatientInfoPanelController Create(PatientInfo info)
    {
        var obj = Instantiate(Resources.Load(OBJ_PATH) as GameObject);
        NGUIUtility.SetParent(obj, UIManager.GetInstance().GetUIAnchor());
        var ctlr = obj.GetComponent<PatientInfoPanelController>();
        var language = LanguageManager.GetInstance();
        ctlr.nameLab.text = language.GetText(info.config.name);
        ctlr.stepLab.text = string.Format(language.GetText("patient_step_format"), info.patient._currentProcess + 1, info.config.buildIds.Count);
        ctlr.processLab.text = string.Format(language.GetText("patient_process_format"), info.cureProcess, info.value);
        return ctlr;
    }
}
