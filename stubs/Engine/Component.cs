// Stands in for UnityEngine.Component, Behaviour, Collider and BoxCollider, and the message dispatch behind them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;
        internal bool enabledCalled;
        internal bool started;

        public GameObject gameObject { get { return go; } }

        public Transform transform { get { return go?.transform; } }

        public override string name { get { return go?.name; } set { if (go is object) go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }

        internal virtual bool EnabledSelf { get { return true; } }

        internal void Activate()
        {
            if (destroyed) return;
            if (!awoken)
            {
                awoken = true;
                Messages.Call(this, "Awake");
                if (destroyed || !go.activeCache) return;
            }
            if (EnabledSelf && !enabledCalled)
            {
                enabledCalled = true;
                Messages.Call(this, "OnEnable");
            }
        }

        internal void Deactivate(bool stopCoroutines)
        {
            if (enabledCalled)
            {
                enabledCalled = false;
                Messages.Call(this, "OnDisable");
            }
            if (stopCoroutines && this is MonoBehaviour mb) mb.StopAllCoroutines();
        }

        internal void DestroyComponent()
        {
            if (destroyed) return;
            Deactivate(true);
            if (awoken) Messages.Call(this, "OnDestroy");
            destroyed = true;
            if (!(this is Transform) && go is object && !go.destroyed) RemoveRef(go.components, this);
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (destroyed || go is null || !go.activeCache || !awoken) return;
                if (value && !enabledCalled)
                {
                    enabledCalled = true;
                    Messages.Call(this, "OnEnable");
                }
                else if (!value) Deactivate(false);
            }
        }

        internal override bool EnabledSelf { get { return m_Enabled; } }
    }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;

        /// <summary>
        /// In this stub the flag is only stored; in Unity, disabling a collider also takes it out
        /// of physics contacts and raycasts.
        /// </summary>
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public class BoxCollider : Collider
    {
    }

    /// <summary>Finds message methods by name on a class or its bases (any access) and calls them, logging what they throw.</summary>
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, bool), MethodInfo> cache = new Dictionary<(Type, string, bool), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, bool allowArg)
        {
            var key = (type, name, allowArg);
            if (cache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= (allowArg ? 1 : 0))
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null) break;
            }
            cache[key] = found;
            return found;
        }

        internal static void Call(Component c, string name)
        {
            MethodInfo m = Find(c.GetType(), name, false);
            if (m != null) Invoke(c, m, null);
        }

        internal static void Invoke(Component c, MethodInfo m, object arg)
        {
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
                // Awake and OnEnable go through here too, so in this stub one that returns an
                // IEnumerator is run as a coroutine, unlike Unity, where those two messages cannot
                // be coroutines.
                if (result is IEnumerator routine && c is MonoBehaviour mb && !c.destroyed) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
        }
    }
}
