using UnityEngine;

/// <summary>
/// Extension methods on a script or other component, acting on its GameObject.
/// </summary>
public static class MonoBehaviourExtension
{
    public static T GetOrAddComponent<T>(this Component owner) where T : Component
    {
        return owner.gameObject.GetOrAddComponent<T>();
    }

    public static void RemoveComponent<T>(this Component owner) where T : Component
    {
        T component = owner.GetComponent<T>();
        if (component != null)
        {
            Object.Destroy(component);
        }
    }

    public static PhysicHelper GetPhysicExt(this Component owner)
    {
        return owner.gameObject.GetPhysicExt();
    }
}
