using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Small engine and collection helpers.
/// </summary>
public class UnityMore
{
    /// <summary>
    /// The child at the given name or path under go, or null.
    /// </summary>
    public static GameObject FindChild(GameObject go, string name)
    {
        Transform child = go.transform.Find(name);
        return child == null ? null : child.gameObject;
    }

    /// <summary>
    /// The value under key, or the type's default when the key is missing.
    /// </summary>
    public static VALUE Get<KEY, VALUE>(Dictionary<KEY, VALUE> map, KEY key)
    {
        VALUE value;
        map.TryGetValue(key, out value);
        return value;
    }

    /// <summary>
    /// Text that is not a whole number gives 0.
    /// </summary>
    public static int ToInt(string text)
    {
        int value;
        int.TryParse(text, out value);
        return value;
    }
}
