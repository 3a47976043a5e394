// Stands in for NGUI's tweens (global namespace): UITweener, TweenAlpha and TweenScale, run by their own Update over game time.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public static UITweener current;
    public Style style = Style.Once;
    public float delay;
    public float duration = 1;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    [SerializeField] float mFactor;
    float mDirection = 1;
    bool mStarted;
    float mStartTime;

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }

    /// <summary>Plays from the current factor towards 1 (forward) or 0, after the delay.</summary>
    public void Play(bool forward)
    {
        mDirection = forward ? 1 : -1;
        mStarted = false;
        enabled = true;
    }

    public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }

    void Update()
    {
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = Time.time + delay;
        }
        if (Time.time < mStartTime - 1e-5f) return;
        mFactor += duration > 0 ? mDirection * Time.deltaTime / duration : mDirection;
        if (style == Style.Loop && mFactor > 1) mFactor -= Mathf.FloorToInt(mFactor);
        else if (style == Style.PingPong && (mFactor > 1 || mFactor < 0))
        {
            mFactor = mFactor > 1 ? 2 - mFactor : -mFactor;
            mDirection = -mDirection;
        }
        if (style == Style.Once && (mFactor >= 1 || mFactor <= 0))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            UITweener old = current;
            current = this;
            EventDelegate.Execute(onFinished);
            current = old;
        }
        else Sample(mFactor, false);
    }

    /// <summary>
    /// Passes the factor on unchanged, while NGUI's Sample first shapes it by the tween's method
    /// and animation curve.
    /// </summary>
    public void Sample(float factor, bool isFinished) { OnUpdate(factor, isFinished); }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Gets or adds the tweener, restarts it from factor 0 (Once, duration given, no finish callbacks) and enables it.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>() ?? go.AddComponent<T>();
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0;
        comp.mDirection = 1;
        comp.style = Style.Once;
        comp.onFinished.Clear();
        comp.enabled = true;
        return comp;
    }
}

/// <summary>Tweens the alpha of the UIRect (or uGUI Graphic) on its object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1;
    public float to = 1;

    public float value
    {
        get
        {
            UIRect rect = GetComponent<UIRect>();
            if (rect != null) return rect.alpha;
            UnityEngine.UI.Graphic g = GetComponent<UnityEngine.UI.Graphic>();
            return g != null ? g.color.a : 1;
        }
        set
        {
            UIRect rect = GetComponent<UIRect>();
            if (rect != null)
            {
                rect.alpha = value;
                return;
            }
            UnityEngine.UI.Graphic g = GetComponent<UnityEngine.UI.Graphic>();
            if (g != null) g.color = new Color(g.color.r, g.color.g, g.color.b, value);
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        // A zero duration still waits for the next Update here, while NGUI's Begin samples the end
        // value at once and disables the tween.
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = Vector3.Lerp(from, to, factor); }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        // Has the same zero-duration difference as TweenAlpha.Begin.
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        return comp;
    }
}
