using UnityEngine;

public static class NGUIUtility
{
    /// <summary>
    /// Puts child under parent, keeping the child's local position, rotation and scale.
    /// </summary>
    public static void SetParent(GameObject child, GameObject parent)
    {
        child.transform.SetParent(parent == null ? null : parent.transform, false);
    }
}
