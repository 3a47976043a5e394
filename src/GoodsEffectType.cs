/*
 * Effect kinds for goods, numbered explicitly 1 to 10, so a default zero matches none.
 */
using UnityEngine;


public enum GoodsEffectType
{
    CureCoinAdd = 1,
    CureProcessAdd = 2,
    ClerkMoodAndEnergyMax = 3,
    PatientMoodUp = 4,
    MoveSpeedUp = 5,
    ExpUp = 6,
    CleanGarbage = 7,
    ClerkMoodAdd = 8,
    PatientComingIn = 9,
    EfficiencyUp = 10
}
