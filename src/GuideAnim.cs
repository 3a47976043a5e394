/*
 * Three guide animation kinds with implicit values 0 to 2, CreateReception first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using deVoid.UIFramework;
using Random = UnityEngine.Random;
using DG.Tweening;
using enum2int;
using LitJson;


public enum GuideAnim
{
    CreateReception,
    CreateWorker,
    CreateRoom
}
