/*
 * Adds, configures or removes a single BoxCollider on a GameObject, either as a solid one-unit box
 * lifted one unit up or as a 3-unit trigger box around the origin. All methods share that one
 * BoxCollider, so later calls reconfigure the collider earlier calls set up.
 */
using UnityEngine;

public class PhysicHelper : MonoBehaviour
{
    public static void SetCollider(GameObject go, bool enable)
    {
        PhysicHelper ph = TweenHelper.GetOrAddComponent<PhysicHelper>(go);
        ph.SetCollider(enable);
    }

    public static void SetTrigger(GameObject go, bool enable)
    {
        PhysicHelper ph = TweenHelper.GetOrAddComponent<PhysicHelper>(go);
        ph.SetTrigger(enable);
    }

    public void SetCollider(bool enable)
    {
        if (enable)
        {
            BoxCollider bc = MonoBehaviourExtension.GetOrAddComponent<BoxCollider>(this);
            bc.isTrigger = false;
            bc.size = Vector3.one;
            bc.center = new Vector3(0, 1, 0);
        }
        else
        {
            // Disabling removes the BoxCollider whichever setup created it.
            MonoBehaviourExtension.RemoveComponent<BoxCollider>(this);
        }
    }

    public void InitMonsterTrigger()
    {
        var bc = MonoBehaviourExtension.GetOrAddComponent<BoxCollider>(this);
        bc.isTrigger = false;
        bc.size = Vector3.one;
        bc.center = new Vector3(0, 1, 0);
    }

    /// <summary>
    /// Changes only isTrigger, keeping the size and center set earlier, e.g. by InitMonsterTrigger.
    /// </summary>
    public void SetMonsterTrigger(bool enable)
    {
        var bc = MonoBehaviourExtension.GetOrAddComponent<BoxCollider>(this);
        bc.isTrigger = enable;
    }

    public void SetTrigger(bool enable)
    {
        if (enable)
        {
            BoxCollider bc = MonoBehaviourExtension.GetOrAddComponent<BoxCollider>(this);
            bc.isTrigger = true;
            bc.size = new Vector3(3.0f, 3.0f, 3.0f);
            bc.center = new Vector3(0, 0f, 0);
        }
        else
        {
            MonoBehaviourExtension.RemoveComponent<BoxCollider>(this);
        }
    }
}
