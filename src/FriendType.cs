/*
 * Friend relation states; values start at 1, so a default zero matches no member.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using deVoid.UIFramework;
using Random = UnityEngine.Random;
using LitJson;


public enum FriendType
{
    request = 1,
    delete,
    wait,
    friend,
    sendrequest
}
