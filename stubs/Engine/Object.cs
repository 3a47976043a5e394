// Stands in for UnityEngine.Object: names, "destroyed means null" comparisons, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [SerializeField] internal string m_Name = "";
        internal bool destroyed;
        internal bool dontDestroy;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        /// <summary>Lists inside the engine work by reference: destroyed objects are all Equals to null.</summary>
        internal static int IndexRef<T>(List<T> list, T item) where T : class { return list.FindIndex(x => ReferenceEquals(x, item)); }

        internal static void RemoveRef<T>(List<T> list, T item) where T : class
        {
            int i = IndexRef(list, item);
            if (i >= 0) list.RemoveAt(i);
        }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>
        /// Uses the short type name, so a GameObject prints as "Cube (GameObject)", while Unity
        /// prints the full name, "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void DontDestroyOnLoad(Object target) { if (!IsNull(target)) target.dontDestroy = true; }

        /// <summary>Runs OnDisable/OnDestroy now; the object leaves its parent at the end of the frame.</summary>
        public static void Destroy(Object obj) { DestroyCore(obj, false); }

        public static void DestroyImmediate(Object obj) { DestroyCore(obj, true); }

        /// <summary>
        /// With immediate false (Destroy), Unity postpones the whole destruction, OnDisable and
        /// OnDestroy included, until after the current Update loop.
        /// </summary>
        static void DestroyCore(Object obj, bool immediate)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroySelf(immediate);
            else if (obj is Transform) Debug.LogError("Destroying a Transform is not allowed; destroy its GameObject");
            else if (obj is Component c) c.DestroyComponent();
            else obj.destroyed = true;
        }

        public static Object Instantiate(Object original) { return Clone(original, null); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }

        static Object Clone(Object original, Transform parent)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                // Makes a shallow field copy, while Unity copies such an object through
                // serialization.
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(src, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            }
            root.name = src.name + "(Clone)";
            root.isAsset = false;
            if (parent != null) root.transform.SetParent(parent, false);
            else GameObject.AddRoot(root);
            root.RefreshActive();
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, true);
            go.activeSelf = src.activeSelf;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                map[c] = go.AddRaw(c.GetType());
            }
            foreach (Transform child in src.transform.children)
            {
                if (child.destroyed) continue;
                CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
            }
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(f)) continue;
                    object v = CopyValue(f.GetValue(from), map, out bool ok);
                    if (ok) f.SetValue(to, v);
                }
            }
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, out bool ok)
        {
            ok = true;
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (v is Array arr)
            {
                Array copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map, out _), i);
                return copy;
            }
            Type type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)v) list.Add(CopyValue(item, map, out _));
                return list;
            }
            // An instance of a [Serializable] class is shared with the copy rather than cloned,
            // while Unity's Instantiate gives the clone its own deep copy.
            ok = type.IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate) && !(v is IDictionary);
            return v;
        }
    }
}
