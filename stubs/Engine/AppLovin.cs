// Stands in for the AppLovin ad SDK's static class (global): answers loads and shows on a later frame through the listener object.
using UnityEngine;

public static class AppLovin
{
    /// <summary>Test-only: while on, loads are answered LOADINTERFAILED / LOADREWARDEDFAILED (no fill).</summary>
    public static bool noFill;
    static string listener;
    static bool initialized, interReady, rewardedReady;

    public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

    public static void InitializeSdk() { initialized = true; }

    public static void PreloadInterstitial()
    {
        bool fill = !noFill;
        Answer(() => interReady = fill, fill ? "LOADEDINTER" : "LOADINTERFAILED");
    }

    public static bool HasPreloadedInterstitial() { return interReady; }

    /// <summary>Shows the loaded interstitial; it is answered HIDDENINTER when closed. Nothing is granted.</summary>
    public static void ShowInterstitial()
    {
        if (!interReady) return;
        interReady = false;
        Answer(null, "HIDDENINTER");
    }

    public static void LoadRewardedInterstitial()
    {
        bool fill = !noFill;
        Answer(() => rewardedReady = fill, fill ? "LOADEDREWARDED" : "LOADREWARDEDFAILED");
    }

    public static bool IsIncentInterstitialReady() { return rewardedReady; }

    public static void ShowRewardedInterstitial()
    {
        if (!rewardedReady) return;
        rewardedReady = false;
        Answer(null, "HIDDENREWARDED");
    }

    static void Answer(System.Action change, string ev)
    {
        if (!initialized) return;
        Engine.Later(() =>
        {
            if (change != null) change();
            GameObject go = listener == null ? null : GameObject.Find(listener);
            if (go != null) go.SendMessage("onAppLovinEventReceived", ev);
        });
    }

    internal static void Clear()
    {
        noFill = false;
        listener = null;
        initialized = interReady = rewardedReady = false;
    }
}
