/*
 * Drives the AppLovin helper through one run: loaded ads report ready, a plain video with nothing
 * loaded shows a dialog, a rewarded video calls its callback once and then loads again, and with
 * the static noFill flag set no ad becomes ready.
 */
using UnityEngine;
using Xunit;

public class AdsTests
{
    [Fact]
    public void ARewardedVideoRunsItsCallbackOnceAndReloads()
    {
        Engine.Reset();
        AppLovinAdsHelper ads = AppLovinAdsHelper.GetInstance();
        ads.Init();
        // The listener object is made once per process (a static constructor); a reset scene gets it back
        // as a scene holding it would.
        if (GameObject.Find("AppLovinManager") == null)
        {
            new GameObject("AppLovinManager").AddComponent<AppLovinManager>();
        }
        // A step of 0.3 s lets the first loads finish before readiness is checked.
        Engine.Step(0.3f);
        Assert.True(ads.IsRewardVideoReady());

        int plain = 0;
        ads.ShowVideo(() => plain++);
        Assert.Equal("No video is ready yet. Please try again later.", Ui.Under<ConfirmDlg>().messageLabel.text);

        int rewarded = 0;
        ads.ShowRewardedVideo(() => rewarded++);
        Assert.Equal(0, rewarded);
        Engine.Step(0.3f);
        Assert.Equal(1, rewarded);
        Assert.True(AppLovin.IsIncentInterstitialReady());
        // Showing again with a null callback does not call the earlier callback a second time:
        // rewarded stays 1.
        ads.ShowRewardedVideo(null);
        Engine.Step(0.3f);
        Assert.Equal(1, rewarded);
        Assert.Equal(0, plain);

        AppLovin.noFill = true;
        ads.LoadVideo();
        ads.LoadRewardedVideo();
        Engine.Step(0.3f);
        Assert.False(ads.IsVideoReady());
        Assert.False(ads.IsRewardVideoReady());
        // noFill is static, so it is cleared here for later tests.
        AppLovin.noFill = false;
    }
}
