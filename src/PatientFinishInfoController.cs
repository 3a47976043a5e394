using UnityEngine;

/// <summary>
/// The panel a tap on a patient whose visit has ended opens: who it was and how the visit ended.
/// </summary>
public class PatientFinishInfoController : MonoBehaviour
{
    public const string OBJ_PATH = "GuiPrefab/Panel_PatientFinish";
    public UILabel nameLab;
    public UILabel resultLab;

    public static PatientFinishInfoController Create(PatientInfo info)
    {
        var obj = Instantiate(Resources.Load(OBJ_PATH) as GameObject);
        NGUIUtility.SetParent(obj, UIManager.GetInstance().GetUIAnchor());
        var ctlr = obj.GetComponent<PatientFinishInfoController>();
        var language = LanguageManager.GetInstance();
        ctlr.nameLab.text = language.GetText(info.config.name);
        ctlr.resultLab.text = info.currentState == LianMapObjState.CureSuccess
            ? language.GetText("patient_cured")
            : language.GetText("patient_failed_" + info.GetCureFailedReason());
        return ctlr;
    }
}
