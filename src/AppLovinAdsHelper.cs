/*
 * Wraps the AppLovin SDK behind the shared ads-helper interface as one lazily created instance.
 * Init makes sure the AppLovinManager listener object exists, registers it by name, starts the SDK
 * and preloads a rewarded ad. AppLovinManager's event handler sets the two readiness flags and
 * calls FinishAdCallback when an ad closes. The show methods ask the SDK directly whether an ad is
 * loaded, and they store the caller's callback until that close event arrives.
 */
using System;

public class AppLovinAdsHelper : SimpleAdsHelper
{
    private bool isVideoReady;

    private bool isRewardedVideoReady;

    private static AppLovinAdsHelper instance;
    public static AppLovinAdsHelper GetInstance()
    {
        if (instance == null)
        {
            instance = new AppLovinAdsHelper();
        }
        return instance;
    }

    public override void Init()
    {
        UnityEngine.Debug.Log("Running precheck for AppLovin Ads initialization...");
        // Calling noop runs AppLovinManager's static constructor, which creates the listener
        // GameObject, before its name is registered as the listener.
        AppLovinManager.noop();

        AppLovin.SetUnityAdListener(typeof(AppLovinManager).Name);
        AppLovin.InitializeSdk();

        LoadRewardedVideo(); // Load rewarded video
    }

    public override void LoadVideo()
    {
        BJDebug.Log("AppLovin LoadVideo");
        AppLovin.PreloadInterstitial(); // Load normal video
    }

    public override void LoadRewardedVideo()
    {
        BJDebug.Log("AppLovin LoadRewardedVideo");
        AppLovin.LoadRewardedInterstitial(); // Load rewarded video
    }

    public override void ShowVideo(Action handleFinished)
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            // The callback is stored before showing so that the hidden event can run it; a later
            // show replaces an unfinished one.
            adFinishedCallback = handleFinished;
            AppLovin.ShowInterstitial();
        }
        else
        {
            ConfirmDlg.CreateOnlyConfirm(LanguageManager.GetInstance().GetText("Unable_to_show_ad"), null, true);
        }
    }
    public override void ShowRewardedVideo(Action handleFinished)
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            adFinishedCallback = handleFinished;
            AppLovin.ShowRewardedInterstitial();
        }
        else
        {
            ConfirmDlg.CreateOnlyConfirm(LanguageManager.GetInstance().GetText("Unable_to_show_ad"), null, true);
        }
    }

    public override bool IsVideoReady()
    {
        return isVideoReady;
    }

    public override bool IsRewardVideoReady()
    {
        return isRewardedVideoReady;
    }

    public override void OnApplicationPause(bool pauseStatus)
    {
    }

    public void FinishAdCallback()
    {
        // The callback is cleared after it runs, so it runs at most once per shown ad.
        if (!ReferenceEquals(adFinishedCallback, null))
        {
            adFinishedCallback();
        }
        adFinishedCallback = null;
    }

    public void SetVideoReady(bool val)
    {
        this.isVideoReady = val;
    }

    public void SetRewardedVideoReady (bool val)
    {
        this.isRewardedVideoReady = val;
    }
}
