using LianMap;
using UnityEngine;

/// <summary>
/// Narcolepsy's visit: while awake it counts down from the config's actionTime, showing the
/// seconds left, and falls asleep when the count ends; it counts again once woken.
/// </summary>
public class NarcolepsyInfo : PatientInfo
{
    float _timeLeft;

    public NarcolepsyInfo(LianMapPatient patient, IsOtherPatient isOther, SpecialPatientInfo specialInfo)
        : base(patient, isOther, specialInfo)
    {
        _timeLeft = config.actionTime;
    }

    public override void Update()
    {
        var sleeper = (Narcolepsy)patient;
        if (IsFinished() || sleeper.awakeBtn.activeSelf)
        {
            return;
        }
        _timeLeft -= Time.deltaTime;
        sleeper.RegisterSleepTime(Mathf.CeilToInt(_timeLeft));
        if (_timeLeft <= 0)
        {
            _timeLeft = config.actionTime;
            sleeper.Sleep();
        }
    }
}
