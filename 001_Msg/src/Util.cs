using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Object helpers, most of them extension methods.
/// </summary>
public static class Util
{
    /// <summary>
    /// The number after the last ':' in the object name ("Yes:2" gives 2), -1 without one.
    /// </summary>
    public static int GetId(GameObject obj)
    {
        var name = obj.name;
        var p = name.LastIndexOf(':');
        int id;
        return p >= 0 && int.TryParse(name.Substring(p + 1).Replace("(Clone)", ""), out id) ? id : -1;
    }

    public static int GetId(Component component)
    {
        return GetId(component.gameObject);
    }

    public static IEnumerable<Transform> EachChildren(this Transform transform)
    {
        for (int i = 0; i < transform.childCount; ++i)
        {
            yield return transform.GetChild(i);
        }
    }

    public static IEnumerable<GameObject> EachChildren(this GameObject obj)
    {
        foreach (var child in obj.transform.EachChildren())
        {
            yield return child.gameObject;
        }
    }

    public static void SetMaterial(this Renderer renderer, Material material, int index)
    {
        var materials = renderer.sharedMaterials;
        if (materials.Length <= index)
            System.Array.Resize(ref materials, index + 1);
        materials[index] = material;
        renderer.sharedMaterials = materials;
    }

    /// <summary>
    /// The component of type T, added when the object has none.
    /// </summary>
    public static T GetComponentSafe<T>(this GameObject obj) where T : Component
    {
        var c = obj.GetComponent<T>();
        if (c == null)
        {
            c = obj.AddComponent<T>();
        }
        return c;
    }

    /// <summary>
    /// The T of the first descendant (inactive ones too) named name, or null.
    /// </summary>
    public static T FindByName<T>(this GameObject obj, string name) where T : Component
    {
        foreach (var t in obj.GetComponentsInChildren<Transform>(true))
        {
            if (t.name == name)
            {
                return t.GetComponent<T>();
            }
        }
        return null;
    }

    public static RectTransform rectTransform(this Component component)
    {
        return component.transform as RectTransform;
    }

    public static string UnicodeToString(this IEnumerable<int> codes)
    {
        return AppUtil.UnicodeToString(codes);
    }
}
