/*
 * Ad video contract: each show method takes a finish callback, and each video kind pairs a load
 * with a readiness check.
 */
using System;

public interface IAdsHelper
{
    void Init();

    void ShowVideo(Action handleFinished);
    void ShowRewardedVideo(Action handleFinished);

    bool IsVideoReady();
    bool IsRewardVideoReady();

    void LoadVideo();
    void LoadRewardedVideo();

    void OnApplicationPause(bool pauseStatus);
}
