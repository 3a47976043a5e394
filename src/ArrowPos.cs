/*
 * Enumerates the four corner directions an arrow can face, numbered zero to three.
 */
using UnityEngine;
using Model;
/// <summary>
/// 箭头朝向
/// </summary>
public enum ArrowPos
{
    LeftUp = 0,
    RightUp = 1,
    LeftBottom = 2,
    RightBottom= 3
}
