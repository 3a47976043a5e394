using System;
using UnityEngine;

/// <summary>
/// Calls its tick once when started and then once a second, with the seconds since the start.
/// </summary>
public class Timer : MonoBehaviour
{
    Action<float> mOnTick;
    bool mRunning;
    float mElapsed;
    float mNextTick;

    public static Timer Create(GameObject go, Action<float> onTick)
    {
        Timer timer = go.AddComponent<Timer>();
        timer.mOnTick = onTick;
        return timer;
    }

    public void StartTimer()
    {
        mRunning = true;
        mElapsed = 0;
        mNextTick = 1;
        Tick();
    }

    void Update()
    {
        if (!mRunning)
        {
            return;
        }
        mElapsed += Time.deltaTime;
        if (mElapsed >= mNextTick)
        {
            mNextTick += 1;
            Tick();
        }
    }

    void Tick()
    {
        if (mOnTick != null)
        {
            mOnTick(mElapsed);
        }
    }

    /// <summary>
    /// "hh:mm:ss" from seconds (negative counts as 0); short drops the hours while they are 0.
    /// </summary>
    public static string GetFormatTime(long time, bool isShort = false)
    {
        if (time < 0)
        {
            time = 0;
        }
        long hours = time / 3600;
        long minutes = time % 3600 / 60;
        long seconds = time % 60;
        if (isShort && hours == 0)
        {
            return string.Format("{0:00}:{1:00}", minutes, seconds);
        }
        return string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
    }
}
