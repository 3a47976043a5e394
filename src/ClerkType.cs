using UnityEngine;

/// <summary>
/// 员工类型
/// </summary>
public enum ClerkType
{
    /// <summary>
    /// Common is 0, so an unset ClerkType field reads as Common.
    /// </summary>
    Common = 0,//普通员工
    Doctor = 1,//大夫
    Nurse = 2,//护士

    Cleaner = 3,//清洁工
}
