using LianMap;
using UnityEngine;

/// <summary>
/// NAMEKUJI's visit: it counts down from the config's actionTime, showing the seconds left, and
/// messes the floor when the count ends; then it counts again.
/// </summary>
public class NAMEKUJIInfo : PatientInfo
{
    float _timeLeft;

    public NAMEKUJIInfo(LianMapPatient patient, IsOtherPatient isOther, SpecialPatientInfo specialInfo)
        : base(patient, isOther, specialInfo)
    {
        _timeLeft = config.actionTime;
    }

    public override void Update()
    {
        if (IsFinished())
        {
            return;
        }
        var namekuji = (NAMEKUJI)patient;
        _timeLeft -= Time.deltaTime;
        namekuji.RegisterShitTime(Mathf.CeilToInt(_timeLeft));
        if (_timeLeft <= 0)
        {
            _timeLeft = config.actionTime;
            namekuji.HolyShit();
        }
    }
}
