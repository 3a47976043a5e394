/// <summary>
/// Main line kinds numbered 1 to 18, then 22 to 24.
/// </summary>
public enum MainLineKind
{
    AddEquip = 1,
    OpenEquip,
    ChangeEquip,
    PlusEquip,
    UpBuilding,
    WorkerNum,
    WorkerUp,
    WorkerLearn,
    WorkerSleep,
    HasWorker,
    PatientCure,
    AllCureChance,
    HospitalUp,
    Money,
    PraiseHospital,
    UseQquip,
    WorkerMoney,
    CureNum,
    /// <summary>
    /// Set to 22 explicitly, so 19 to 21 map to no member.
    /// </summary>
    CompeleteFly = 22,
    UseLottery,
    OpenFloor
}
