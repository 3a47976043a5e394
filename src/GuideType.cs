/*
 * Two guide kinds; HardGuide is 0 and so the default value.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using LitJson;


public enum GuideType
{
    HardGuide,
    SoftGuide
}
