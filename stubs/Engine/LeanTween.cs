// Stands in for LeanTween (global namespace): moveLocal and UI color tweens over game time, driven by a hidden LeanTween object.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LTDescr
{
    public Action onComplete;
    internal Action<float> apply;
    internal Action<Color> onUpdateColor;
    internal UnityEngine.Object owner;
    internal float time, passed;
    internal int loops = 1;
    internal bool pingPong, backwards, done;

    public LTDescr setOnUpdateColor(Action<Color> onUpdate)
    {
        onUpdateColor = onUpdate;
        return this;
    }

    /// <summary>Goes back and forth; loops below 0 repeat forever, else that many legs.</summary>
    public LTDescr setLoopPingPong(int loops)
    {
        pingPong = true;
        this.loops = loops < 0 ? -1 : Math.Max(1, loops) * 2;
        return this;
    }

}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween updater;

    /// <summary>Moves the object's localPosition to `to` in `time` seconds (linear).</summary>
    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        Vector3 from = t.localPosition;
        return Add(gameObject, time, f => t.localPosition = Vector3.LerpUnclamped(from, to, f));
    }

    /// <summary>Tweens the color of the uGUI Graphic on the rect's object to `to` in `time` seconds.</summary>
    public static LTDescr color(RectTransform rectTrans, Color to, float time)
    {
        Graphic g = rectTrans.GetComponent<Graphic>();
        Color from = g != null ? g.color : Color.white;
        LTDescr d = null;
        d = Add(rectTrans.gameObject, time, f =>
        {
            Color c = Color.LerpUnclamped(from, to, f);
            if (g != null) g.color = c;
            if (d.onUpdateColor != null) d.onUpdateColor(c);
        });
        return d;
    }

    static LTDescr Add(UnityEngine.Object owner, float time, Action<float> apply)
    {
        var d = new LTDescr { owner = owner, time = time, apply = apply };
        tweens.Add(d);
        if (updater == null) updater = Updater.Create<LeanTween>("~LeanTween");
        return d;
    }

    internal static void Clear() { tweens.Clear(); }

    void Update()
    {
        float dt = Time.deltaTime;
        foreach (LTDescr d in tweens.ToArray())
        {
            if (d.done) continue;
            if (d.owner == null) { d.done = true; continue; }
            d.passed += dt;
            bool legEnd = d.passed >= d.time - 1e-5f;
            float f = d.time > 0 ? Mathf.Clamp01(d.passed / d.time) : 1;
            try
            {
                d.apply(d.backwards ? 1 - f : f);
                if (!legEnd) continue;
                if (d.pingPong && d.loops != 0)
                {
                    if (d.loops > 0) d.loops--;
                    if (d.loops != 0)
                    {
                        d.backwards = !d.backwards;
                        d.passed = 0;
                        continue;
                    }
                }
                d.done = true;
                if (d.onComplete != null) d.onComplete();
            }
            catch (Exception e)
            {
                // An exception from a tween's apply or onComplete is logged and ends only that
                // tween, and later tweens still run this frame; LeanTween itself has no such
                // catch.
                Debug.LogException(e);
                d.done = true;
            }
        }
        tweens.RemoveAll(d => d.done);
    }
}
