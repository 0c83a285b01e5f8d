/*
 * Finds a named descendant depth first and can return a component from it; the parent itself is
 * never compared.
 */
using UnityEngine;

public static class Global
{
    /// <summary>
    /// 查找子物体: the first descendant of that name, depth first, or null.
    /// </summary>
    public static GameObject FindChild(Transform parent, string name)
    {
        foreach (Transform child in parent)
        {
            if (child.name == name)
                return child.gameObject;
            // A match deep under an earlier child wins over a later sibling.
            GameObject found = FindChild(child, name);
            if (found != null)
                return found;
        }
        return null;
    }

    public static T FindChild<T>(Transform parent, string name) where T : Component
    {
        GameObject child = FindChild(parent, name);
        return child == null ? null : child.GetComponent<T>();
    }
}
