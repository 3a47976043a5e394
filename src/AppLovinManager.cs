using UnityEngine;

public class AppLovinManager : MonoBehaviour
{
    /// <summary>
    /// Runs once, before the type is first used, and creates the persistent object that receives
    /// native SDK events by name.
    /// </summary>
    static AppLovinManager()
    {
        try
        {
            Debug.Log("Init AppLovinManager GameObject");
            // Add an AppLovin game object to the scene.
            GameObject appLovinGO = new GameObject(typeof(AppLovinManager).Name);
            appLovinGO.AddComponent<AppLovinManager>();

            // Do not destroy the AppLovin game object when loading new scenes.
            DontDestroyOnLoad(appLovinGO);
        }
        catch (UnityException)
        {
            // Thrown when an AppLovinManager is already placed in a scene.
            Debug.LogWarning("It looks like you have the " + typeof(AppLovinManager).Name + " on a GameObject in your scene. Please remove the script from your scene.");
        }
    }

    // This method exists simply so the static constructor runs.
    public static void noop()
    {
    }

    /// <summary>
    /// Events are matched by substring. Only the first matching branch runs, and unrecognized
    /// events are ignored.
    /// </summary>
    private void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("LOADEDINTER"))
        {
            // Native interstitial ad successfully loaded.
            AppLovinAdsHelper.GetInstance().SetVideoReady(true);
            BJDebug.Log("AppLovin Load video successfully");
        }
        else if (ev.Contains("LOADEDREWARDED"))
        {
            // Rewarded interstitial ad successfully loaded.
            AppLovinAdsHelper.GetInstance().SetRewardedVideoReady(true);
            BJDebug.Log("AppLovin Load rewardedvideo successfully");
        }
        else if (ev.Contains("LOADINTERFAILED"))
        {
            // Native interstitial ad failed to load e.g. no fill.
            AppLovinAdsHelper.GetInstance().SetVideoReady(false);
            BJDebug.Log("AppLovin Load video failed");
        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {
            // Rewarded interstitial ad failed to load e.g. no fill.
            AppLovinAdsHelper.GetInstance().SetRewardedVideoReady(false);
            BJDebug.Log("AppLovin Load rewardedvideo failed");
        }
        else if (ev.Contains("HIDDENINTER"))
        {
            // Interstitial ad was closed.
            AppLovinAdsHelper.GetInstance().FinishAdCallback();

            // A new video cannot be shown until this method is called.
            AppLovin.PreloadInterstitial();
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            // Rewarded interstitial ad was closed, either due to completion or cancellation.
            AppLovinAdsHelper.GetInstance().FinishAdCallback();

            // A new video cannot be shown until this method is called.
            AppLovin.LoadRewardedInterstitial();
        }
    }
}
