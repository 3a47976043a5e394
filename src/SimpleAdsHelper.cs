/*
 * Base IAdsHelper whose methods do nothing and whose readiness checks return false, so a subclass
 * overrides only what its ad network supports.
 */
using System;

public class SimpleAdsHelper : IAdsHelper
{
    /// <summary>
    /// Set by subclasses when an ad is shown, to run once it closes.
    /// </summary>
    protected Action adFinishedCallback;

    public virtual void Init()
    {
    }

    public virtual void ShowVideo(Action handleFinished)
    {
    }

    public virtual void ShowRewardedVideo(Action handleFinished)
    {
    }

    public virtual bool IsVideoReady()
    {
        return false;
    }

    public virtual bool IsRewardVideoReady()
    {
        return false;
    }

    public virtual void LoadVideo()
    {

    }

    public virtual void LoadRewardedVideo()
    {
    }

    public virtual void OnApplicationPause(bool pauseStatus)
    {
    }
}
