using UnityEngine;
///<summary>
///员工状态枚举
///</summary>
public  enum      ClerkStatus
{
    /// <summary>
    /// Starts at 1, so default(ClerkStatus) is neither enlisted nor dismissed.
    /// </summary>
    Enlist            =     1,  //已招聘
    Dismiss           =     2,  //已解雇


}
