/// <summary>
/// A patient's health: Healthy, Dying or Dead, each told to the patient (IMHealthy, IMDying,
/// IMDead), and why it died.
/// </summary>
public class HealthInfo
{
    public enum DieReason
    {
        None,
        Fire
    }

    readonly PatientInfo _info;
    public LianMapObjState currentState { get; private set; }
    public DieReason dieReason { get; private set; }

    public HealthInfo(PatientInfo info)
    {
        _info = info;
        currentState = LianMapObjState.Healthy;
    }

    public void RegisterDieReason(DieReason reason)
    {
        dieReason = reason;
    }

    public void UpdateState(LianMapObjState state)
    {
        currentState = state;
        switch (state)
        {
            case LianMapObjState.Healthy:
                _info.patient.IMHealthy();
                break;
            case LianMapObjState.Dying:
                _info.patient.IMDying();
                break;
            case LianMapObjState.Dead:
                _info.patient.IMDead();
                break;
        }
    }
}
