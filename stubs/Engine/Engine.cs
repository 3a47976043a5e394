// Stands in for Unity's player loop: the host's frame loop (Engine) and UnityEngine.Time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.1f;
        internal static double now;
        internal static int frameCount;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> detachLater = new List<GameObject>();
        static readonly List<Action> nextFrame = new List<Action>();

        /// <summary>The live root objects of the scene (without the libraries' hidden ones).</summary>
        public static List<GameObject> Roots
        {
            get { return GameObject.roots.FindAll(g => !g.destroyed && !g.hidden && !g.isAsset); }
        }

        /// <summary>Runs frames of 0.1 s game time until the given seconds have passed.</summary>
        public static void Step(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
            for (int i = 0; i < frames; i++) Frame(FrameTime);
        }

        /// <summary>One frame: due actions, Start of new behaviours, Update, then coroutines; destroyed objects leave at the end.</summary>
        public static void Frame(float dt = FrameTime)
        {
            frameCount++;
            now += dt;
            Time.deltaTime = dt;
            Action[] due = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action a in due)
            {
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }
            var live = new List<MonoBehaviour>();
            foreach (GameObject r in GameObject.roots.ToArray()) Collect(r, live);
            foreach (MonoBehaviour b in live)
            {
                if (!b.enabledCalled || b.started) continue;
                b.started = true;
                Messages.Call(b, "Start");
            }
            foreach (MonoBehaviour b in live)
            {
                if (b.enabledCalled && b.started) Messages.Call(b, "Update");
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.lastFrame == frameCount) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeCache) co.done = true;
                else co.Resume();
            }
            coroutines.RemoveAll(c => c.done);
            EndOfFrame();
        }

        static void Collect(GameObject go, List<MonoBehaviour> into)
        {
            if (!go.activeCache) return;
            foreach (Component c in go.components) if (c is MonoBehaviour b) into.Add(b);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, into);
        }

        static void EndOfFrame()
        {
            foreach (GameObject g in detachLater) g.Detach();
            detachLater.Clear();
        }

        /// <summary>Runs an action at the start of the next frame (how the SDK stand-ins answer later).</summary>
        internal static void Later(Action action) { nextFrame.Add(action); }

        /// <summary>Destroys every scene object and clears time, the Resources cache and the libraries' state.</summary>
        public static void Reset()
        {
            foreach (GameObject r in GameObject.roots.ToArray())
            {
                if (!r.isAsset) Object.DestroyImmediate(r);
            }
            EndOfFrame();
            GameObject.roots.Clear();
            coroutines.Clear();
            nextFrame.Clear();
            now = 0;
            frameCount = 0;
            Time.deltaTime = 0;
            Resources.Clear();
            Holoville.HOTween.HOTween.Clear();
            LeanTween.Clear();
            AppLovin.Clear();
            Localization.Clear();
            UIPopupList.current = null;
        }
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.now; } }

        public static float deltaTime { get; internal set; }

        public static int frameCount { get { return Engine.frameCount; } }
    }
}
