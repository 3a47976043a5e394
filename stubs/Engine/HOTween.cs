// Stands in for HOTween (Holoville.HOTween and Holoville.HOTween.Core): property tweens by reflection over game time.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween.Core
{
    public class TweenDelegate
    {
        public delegate void TweenCallback();
    }

    public abstract class ABSTweenComponent
    {
        internal bool killed;

        /// <summary>Tweens play from creation (HOTween's autoplay), so nothing is left to start.</summary>
        public void Play() { }
    }
}

namespace Holoville.HOTween
{
    /// <summary>
    /// Only four ease types exist here, while HOTween's EaseType has many more, such as the EaseIn
    /// and EaseInOut variants of each curve.
    /// </summary>
    public enum EaseType
    {
        Linear,
        EaseOutQuad,
        EaseOutBounce,
        EaseOutElastic,
    }

    public class TweenParms
    {
        internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
        internal EaseType ease = EaseType.EaseOutQuad;
        internal TweenDelegate.TweenCallback onComplete;

        public TweenParms Prop(string propName, object endVal)
        {
            props.Add(new KeyValuePair<string, object>(propName, endVal));
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            ease = easeType;
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallback function)
        {
            onComplete = function;
            return this;
        }
    }

    /// <summary>One tween: each named field or property goes from its start value to its end value.</summary>
    public class Tweener : ABSTweenComponent
    {
        internal object target;
        internal float duration, elapsed;
        internal EaseType ease;
        internal float amplitude, period;
        internal TweenDelegate.TweenCallback onComplete;
        internal readonly List<(MemberInfo member, object from, object to)> props = new List<(MemberInfo, object, object)>();

        internal void Apply(float e)
        {
            foreach (var (member, from, to) in props)
            {
                object v = Blend(from, to, e);
                if (member is FieldInfo f) f.SetValue(target, v); else ((PropertyInfo)member).SetValue(target, v);
            }
        }

        /// <summary>
        /// Only vectors, quaternions, colors, ints and values convertible to float can be blended
        /// here, and any other type fails in Convert.ToSingle; HOTween has plugins for more types,
        /// such as Rect and string.
        /// </summary>
        static object Blend(object a, object b, float t)
        {
            if (a is Vector3 v3) return Vector3.LerpUnclamped(v3, (Vector3)b, t);
            if (a is Vector2 v2) return (Vector2)Vector3.LerpUnclamped(v2, (Vector2)b, t);
            if (a is Quaternion q) return Quaternion.LerpUnclamped(q, (Quaternion)b, t);
            if (a is Color c) return Color.LerpUnclamped(c, (Color)b, t);
            if (a is int i) return (int)Math.Round(i + ((int)b - i) * t);
            float fa = Convert.ToSingle(a);
            return fa + (Convert.ToSingle(b) - fa) * t;
        }

        internal float Eased(float t)
        {
            switch (ease)
            {
                case EaseType.Linear: return t;
                case EaseType.EaseOutQuad: return -t * (t - 2);
                case EaseType.EaseOutBounce: return Bounce(t);
                default: return Elastic(t * duration);
            }
        }

        static float Bounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }

        float Elastic(float time)
        {
            if (time <= 0) return 0;
            if (time >= duration) return 1;
            float p = period > 0 ? period : duration * 0.3f, a = amplitude, s;
            if (a < 1) { a = 1; s = p / 4; } else s = p / (2 * Mathf.PI) * (float)Math.Asin(1 / a);
            return a * (float)Math.Pow(2, -10 * time / duration) * (float)Math.Sin((time - s) * (2 * Math.PI) / p) + 1;
        }
    }

    public class HOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();
        static HOTweenUpdater updater;

        /// <summary>Tweens the named members of target to the given values over duration seconds; plays at once.</summary>
        public static Tweener To(object target, float duration, TweenParms parms) { return Create(target, duration, parms, false); }

        /// <summary>Starts at the given values and settles back to the current ones with an elastic shake.</summary>
        public static Tweener Shake(object target, float duration, TweenParms parms, float amplitude, float period)
        {
            Tweener t = Create(target, duration, parms, true);
            t.ease = EaseType.EaseOutElastic;
            t.amplitude = amplitude;
            t.period = period;
            return t;
        }

        static Tweener Create(object target, float duration, TweenParms parms, bool isFrom)
        {
            var t = new Tweener { target = target, duration = duration, ease = parms.ease, onComplete = parms.onComplete };
            foreach (var p in parms.props)
            {
                Type type = target.GetType();
                MemberInfo m = (MemberInfo)type.GetProperty(p.Key, BindingFlags.Instance | BindingFlags.Public) ?? type.GetField(p.Key, BindingFlags.Instance | BindingFlags.Public);
                if (m == null)
                {
                    Debug.LogWarning("HOTween: " + type.Name + " has no property " + p.Key);
                    continue;
                }
                object current = m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target);
                t.props.Add(isFrom ? (m, p.Value, current) : (m, current, p.Value));
            }
            if (isFrom) t.Apply(0);
            tweens.Add(t);
            if (updater == null) updater = Updater.Create<HOTweenUpdater>("HOTween");
            return t;
        }

        /// <summary>Stops the tweens of target where they are; returns how many.</summary>
        public static int Kill(object target)
        {
            int n = 0;
            foreach (Tweener t in tweens)
            {
                if (!t.killed && ReferenceEquals(t.target, target)) { t.killed = true; n++; }
            }
            tweens.RemoveAll(t => t.killed);
            return n;
        }

        internal static void Clear() { tweens.Clear(); }

        internal static void Tick(float dt)
        {
            foreach (Tweener t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (t.target is UnityEngine.Object o && o == null) { t.killed = true; continue; }
                t.elapsed = Math.Min(t.duration, t.elapsed + dt);
                bool done = t.elapsed >= t.duration - 1e-5f;
                t.Apply(done ? 1 : t.Eased(t.elapsed / t.duration));
                if (!done) continue;
                t.killed = true;
                if (t.onComplete != null)
                {
                    try { t.onComplete(); } catch (Exception e) { Debug.LogException(e); }
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    internal class HOTweenUpdater : MonoBehaviour
    {
        void Update() { HOTween.Tick(Time.deltaTime); }
    }
}

namespace UnityEngine
{
    /// <summary>The hidden object a tween library creates to be driven by the frame loop.</summary>
    internal static class Updater
    {
        internal static T Create<T>(string name) where T : Component
        {
            var go = new GameObject(name);
            go.hidden = true;
            Object.DontDestroyOnLoad(go);
            return go.AddComponent<T>();
        }
    }
}
