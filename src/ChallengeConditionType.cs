using UnityEngine;

/// <summary>
/// 前置条件类型
/// </summary>
public enum ChallengeConditionType
{
    /// <summary>
    /// 治愈人数
    /// </summary>
    PatientCureNum = 1,

    /// <summary>
    /// 死亡人数
    /// </summary>
    DeathToll = 2,

    /// <summary>
    /// 离开人数
    /// </summary>
    LeavingNum = 3,

    /// <summary>
    /// 治愈率
    /// </summary>
    CureRate = 4,

    /// <summary>
    /// 获得收益
    /// </summary>
    EarnProfit = 5,
}
