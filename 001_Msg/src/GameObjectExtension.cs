/*
 * Extension helpers that let a GameObject be handled without going through its Transform.
 * Parenting forwards to Transform.SetParent, component lookup goes through TweenHelper, and child
 * removal destroys each child.
 */
using UnityEngine;

/// <summary>
/// Extension methods on GameObject (and the Transform form of RemoveAllChildren).
/// </summary>
public static class GameObjectExtension
{
    /// <summary>
    /// Delegates to TweenHelper.GetOrAddComponent, so what it returns is whatever that helper
    /// returns.
    /// </summary>
    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        return TweenHelper.GetOrAddComponent<T>(go);
    }

    /// <summary>
    /// As Transform.SetParent: worldPositionStays keeps the world position, false keeps the local
    /// offsets.
    /// </summary>
    public static void SetParent(this GameObject go, GameObject parent, bool worldPositionStays = true)
    {
        go.transform.SetParent(parent.transform, worldPositionStays);
    }

    public static void SetParent(this GameObject go, Transform parent, bool worldPositionStays = true)
    {
        go.transform.SetParent(parent, worldPositionStays);
    }

    /// <summary>
    /// The reverse of SetParent: here the receiver is the parent and the argument is the child.
    /// </summary>
    public static void AddChild(this GameObject parent, GameObject child, bool worldPositionStays = true)
    {
        child.transform.SetParent(parent.transform, worldPositionStays);
    }

    public static void RemoveAllChildren(this GameObject go)
    {
        go.transform.RemoveAllChildren();
    }

    public static void RemoveAllChildren(this Transform transform)
    {
        // Walks from the last child down to index 0. Object.Destroy is deferred until after the
        // current frame's update, so the children stay under the transform for the rest of this
        // frame.
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Goes through GetOrAddComponent above to fetch a PhysicHelper, or add one.
    /// </summary>
    public static PhysicHelper GetPhysicExt(this GameObject go)
    {
        return go.GetOrAddComponent<PhysicHelper>();
    }
}
