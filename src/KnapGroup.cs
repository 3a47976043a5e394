/*
 * KnapGroup values; None is 0, so an unset field reads None.
 */
using UnityEngine;
using deVoid.UIFramework;
using LitJson;
using enum2int;


public enum KnapGroup
{
    None,
    Equip,
    Card,
    Rune
}
