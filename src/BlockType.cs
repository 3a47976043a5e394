using UnityEngine;
using Model;
/// <summary>
/// 黑幕类型
/// </summary>
public enum BlockType
{
    /// <summary>
    /// 黑幕+遮罩
    /// </summary>
    BlockAndMask = 0,

    /// <summary>
    /// 黑幕+无遮罩
    /// </summary>
    BlockNoMask = 1,

    /// <summary>
    /// 没有黑幕
    /// </summary>
    NoBlock = 2
}
