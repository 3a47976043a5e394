using UnityEngine;
/// <summary>
/// 病人死亡原因
/// </summary>
public enum DeadReason
{
    /// <summary>
    /// CureFailDead is 0, so an unset DeadReason reads as cure failure.
    /// </summary>
    CureFailDead = 0,          //治疗失败死亡
    NoCureDead = 1,            //无人治疗死亡
    BeKilled = 2,              //被突发打死
    BeKillByDeath = 3          //被死神打死
}
