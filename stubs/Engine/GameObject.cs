// Stands in for UnityEngine.GameObject: components, hierarchy, active flags, Find and SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;      // a prefab asset (or a clone being built): no messages
        internal bool hidden;       // a library's own object, left out of Engine.Roots
        internal bool activeCache;  // the active state its components were last told about
        internal bool activeSelfField = true;

        public GameObject(string name) : this(name, false)
        {
            AddRoot(this);
            activeCache = true;
        }

        internal GameObject(string name, bool asset)
        {
            m_Name = name;
            isAsset = asset;
            // Each object built here gets a RectTransform as its transform, while Unity's new
            // GameObject(name) gets a plain Transform.
            var t = new RectTransform();
            t.go = this;
            components.Add(t);
        }

        internal static void AddRoot(GameObject go) { if (IndexRef(roots, go) < 0) roots.Add(go); }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfField; } internal set { activeSelfField = value; } }

        public bool activeInHierarchy
        {
            get { return activeSelfField && !destroyed && (transform.parentField is null || transform.parentField.go.activeInHierarchy); }
        }

        internal bool InScene
        {
            get { GameObject r = this; while (r.transform.parentField is object) r = r.transform.parentField.go; return !r.isAsset && !destroyed; }
        }

        public void SetActive(bool value)
        {
            if (destroyed) return;
            activeSelfField = value;
            RefreshActive();
        }

        /// <summary>Tells the components of this subtree about a change of their active state (Awake, OnEnable, OnDisable).</summary>
        internal void RefreshActive()
        {
            bool now = InScene && activeInHierarchy;
            if (now != activeCache)
            {
                activeCache = now;
                foreach (Component c in components.ToArray())
                {
                    if (now) c.Activate(); else c.Deactivate(true);
                    if (activeCache != now) return;
                }
            }
            foreach (Transform child in transform.children.ToArray()) child.gameObject.RefreshActive();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = AddRaw(type);
            if (activeCache) c.Activate();
            return c;
        }

        /// <summary>Creates and attaches a component (and the ones it requires) without any message.</summary>
        internal Component AddRaw(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) return;
            foreach (Component c in go.components) if (!c.destroyed && c is T t) list.Add(t);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, includeInactive, list);
        }

        /// <summary>Calls the named method (any access, found on the class or its bases) on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool found = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo m = Messages.Find(c.GetType(), methodName, true);
                if (m == null) continue;
                found = true;
                Messages.Invoke(c, m, value);
            }
            if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        /// <summary>Finds an active object: "A/B/C" is a path from a root; a bare name is searched everywhere.</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains("/"))
            {
                string[] parts = name.Trim('/').Split('/');
                foreach (GameObject r in roots.ToArray())
                {
                    if (r.destroyed || r.isAsset || !r.activeSelf || r.name != parts[0]) continue;
                    Transform t = r.transform;
                    for (int i = 1; i < parts.Length && t != null; i++) t = t.FindChild(parts[i], true);
                    if (t != null) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject r in roots.ToArray())
            {
                if (r.isAsset) continue;
                GameObject hit = FindDeep(r, name);
                if (hit != null) return hit;
            }
            return null;
        }

        static GameObject FindDeep(GameObject go, string name)
        {
            if (go.destroyed || !go.activeSelf) return null;
            if (go.name == name) return go;
            foreach (Transform child in go.transform.children)
            {
                GameObject hit = FindDeep(child.gameObject, name);
                if (hit != null) return hit;
            }
            return null;
        }

        internal void DestroySelf(bool immediate)
        {
            if (destroyed) return;
            bool live = activeCache;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroySelf(false);
            foreach (Component c in components.ToArray())
            {
                if (live) c.Deactivate(true);
            }
            foreach (Component c in components.ToArray()) c.DestroyComponent();
            activeCache = false;
            destroyed = true;
            // The OnDisable messages and the destroyed flag take effect at once even when
            // immediate is false, and only the detach from the parent and the roots waits for the
            // end of the frame; Unity's Destroy delays the whole destruction until after the
            // current Update loop.
            if (immediate) Detach(); else Engine.detachLater.Add(this);
        }

        internal void Detach()
        {
            Transform p = transform.parentField;
            if (p is object) RemoveRef(p.children, transform);
            transform.parentField = null;
            RemoveRef(roots, this);
        }
    }
}
