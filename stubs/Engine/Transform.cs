// Stands in for UnityEngine.Transform and RectTransform: the hierarchy and local position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;

        internal Transform() { }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }

        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }

        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { m_LocalRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Transform parent { get { return parentField; } set { SetParent(value); } }

        public int childCount { get { return children.Count; } }

        /// <summary>Moves this object under p (null: a root). Positions stay local: there is no world space here.</summary>
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            if (ReferenceEquals(p, parentField)) return;
            for (Transform a = p; a is object; a = a.parentField)
            {
                if (ReferenceEquals(a, this)) { Debug.LogError("SetParent would make a loop"); return; }
            }
            bool asset = !go.InScene;
            if (parentField is object) RemoveRef(parentField.children, this);
            else RemoveRef(GameObject.roots, go);
            parentField = p;
            if (p is object) p.children.Add(this);
            else
            {
                go.isAsset = asset;
                if (!asset) GameObject.AddRoot(go);
            }
            go.RefreshActive();
        }

        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException here, while Unity throws its
        /// own UnityException.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Here a root object keeps its place, while Unity moves a root to the front of its scene's
        /// root order.
        /// </summary>
        public void SetAsFirstSibling()
        {
            if (parentField is null) return;
            RemoveRef(parentField.children, this);
            parentField.children.Insert(0, this);
        }

        /// <summary>Finds a child by name or by a path "a/b" below this one (inactive children too).</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.FindChild(part, false);
                if (t is null) return null;
            }
            return t;
        }

        internal Transform FindChild(string n, bool activeOnly)
        {
            foreach (Transform c in children)
            {
                if (!c.destroyed && c.go.name == n && (!activeOnly || c.go.activeSelf)) return c;
            }
            return null;
        }

        /// <summary>
        /// Loops over a copy of the children, so reparenting during a loop goes unseen; Unity reads
        /// the children live by index.
        /// </summary>
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public sealed class RectTransform : Transform
    {
        internal RectTransform() { }
    }
}
