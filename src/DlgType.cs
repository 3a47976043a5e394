/*
 * Six dialog kinds with implicit values 0 to 5, so Confirm is the default value.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.UI;
using deVoid.UIFramework;
using Random = UnityEngine.Random;
using LitJson;


public enum DlgType
{
    Confirm,
    ConfirmAndCancel,
    ConfirmAndClose,
    DiamondBuyItem,
    ItemConfirm,
    ADCheck
}
