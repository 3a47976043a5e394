using UnityEngine;

/// <summary>
/// 对话头像显示位置
/// </summary>
public enum DialogPos
{
    /// <summary>
    /// 左图
    /// </summary>
    IconLeft = 0,

    /// <summary>
    /// 右图
    /// </summary>
    IconRight = 1
}
