using LianMap;

/// <summary>
/// A patient's visit: its config (by the patient's type), the cure process it still needs
/// (value), how far it got, its health and how the visit ends. Each state change is told to the
/// patient; the end of a visit is broadcast (overview_visit, and overview_cure_success on a cure).
/// </summary>
public class PatientInfo
{
    public enum CureFailedReason
    {
        None,
        Death,
        Angry,
        KickOut,
        ChallengFailedLeave
    }

    public PatientConfig config;
    public SpecialPatientInfo _specialInfo;
    public HealthInfo healthInfo;
    public int value;
    public int cureProcess;
    /// <summary>The patient's step, kept for a body that takes this info over (BindMyInfo).</summary>
    public int saveCureProcess;
    public bool isEmergency;
    public LianMapPatient patient { get; private set; }
    public LianMapObjState currentState { get; private set; }
    CureFailedReason _failedReason;

    public PatientInfo(LianMapPatient patient, IsOtherPatient isOther, SpecialPatientInfo specialInfo)
    {
        config = PatientConfig.Get(patient.objType);
        value = config.value;
        _specialInfo = specialInfo;
        isEmergency = isOther.emergency;
        healthInfo = new HealthInfo(this);
        BindPatient(patient);
    }

    public void BindPatient(LianMapPatient patient)
    {
        if (this.patient != null)
        {
            this.patient.RemoveProcessChanger(SaveProcess);
        }
        this.patient = patient;
        patient.AddProcessChanger(SaveProcess);
    }

    void SaveProcess()
    {
        saveCureProcess = patient._currentProcess;
    }

    /// <summary>
    /// Runs every frame of the patient while the player is at home.
    /// </summary>
    public virtual void Update()
    {
    }

    protected bool IsFinished()
    {
        return currentState == LianMapObjState.CureSuccess || currentState == LianMapObjState.CureFailed;
    }

    public void UpdateState(LianMapObjState state)
    {
        currentState = state;
        if (state == LianMapObjState.CureFailed)
        {
            patient.CureFailed();
        }
        else if (state == LianMapObjState.CureSuccess)
        {
            patient.IMCured();
        }
        if (IsFinished())
        {
            EventNotificationCenter.GetInstance().Broadcast<LianMapPatient>("overview_visit", patient);
        }
        if (state == LianMapObjState.CureSuccess)
        {
            EventNotificationCenter.GetInstance().Broadcast<LianMapPatient>("overview_cure_success", patient);
        }
    }

    public void RegisterCureFailedReason(CureFailedReason reason)
    {
        _failedReason = reason;
    }

    public CureFailedReason GetCureFailedReason()
    {
        return _failedReason;
    }
}
