/*
 * Attaches a HookHelper component to a GameObject and lets other code register callbacks on its
 * Unity lifecycle messages and on its collision and trigger messages. The static methods find or
 * add the component and forward to instance methods, which store callbacks in per-hook-type maps.
 * Unity then calls the message methods, which run every stored callback for that type. Collision
 * callbacks are keyed by a caller-supplied id and receive that id plus the other GameObject. Ids
 * registered with isNeedClean are also recorded so they can be dropped as a group, while the other
 * removals wait until the next frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public sealed class HookHelper : MonoBehaviour
{
    /// <summary>
    /// Lifecycle callbacks per hook type, run in the order they were added; nothing in this class
    /// removes them.
    /// </summary>
    private Dictionary<HookType, List<Action>> mapHook = new Dictionary<HookType, List<Action>>();

    /// <summary>
    /// Collision callbacks per hook type, keyed by the caller's id; each id holds at most one
    /// callback.
    /// </summary>
    private Dictionary<HookCollisionType, Dictionary<long, Action<long, GameObject>>>
        mapCollisionHook = new Dictionary<HookCollisionType, Dictionary<long, Action<long, GameObject>>>();

    /// <summary>
    /// Ids per hook type that RemoveNeedCleanCollisionHook removes together; the same id can appear
    /// here more than once.
    /// </summary>
    private Dictionary<HookCollisionType, List<long>> mapNeedCleanHook =
        new Dictionary<HookCollisionType, List<long>>();

    /// <summary>
    /// A null GameObject or null callback is ignored, and no component is added in that case.
    /// </summary>
    public static void AddHook(GameObject go, HookType hookType, Action callback)
    {
        if (go != null && callback != null)
        {
            var component = TweenHelper.GetOrAddComponent<HookHelper>(go);
            component.AddHook(hookType, callback);
        }
    }

    /// <summary>
    /// Returns the caller's id on success, or -1 when go or callback is null, in which case no
    /// component is added.
    /// </summary>
    public static long AddCollisionHook(GameObject go, HookCollisionType hookType, long id, Action<long, GameObject> callback, bool isNeedClean = false)
    {
        if (go != null && callback != null)
        {
            var component = TweenHelper.GetOrAddComponent<HookHelper>(go);
            return component.AddCollisionHook(hookType, id, callback, isNeedClean);
        }
        return -1;
    }

    /// <summary>
    /// Like the other removal helpers, this adds a HookHelper if the GameObject has none, so it
    /// never fails for lack of the component.
    /// </summary>
    public static void RemoveCollisionHook(GameObject go, HookCollisionType hookType, long hookId)
    {
        HookHelper component = TweenHelper.GetOrAddComponent<HookHelper>(go);
        component.RemoveCollisionHook(hookType, hookId);
    }

    public static void RemoveAllCollisionHook(GameObject go, HookCollisionType hookType)
    {
        HookHelper component = TweenHelper.GetOrAddComponent<HookHelper>(go);
        component.RemoveAllCollisionHook(hookType);
    }

    public static void RemoveNeedCleanCollisionHook(GameObject go, HookCollisionType hookType)
    {
        HookHelper component = TweenHelper.GetOrAddComponent<HookHelper>(go);
        component.RemoveNeedCleanCollisionHook(hookType);
    }

    #region MonobehaviourHook

    private void AddHook(HookType hookType, Action callback)
    {
        if (callback != null)
        {
            if (!mapHook.ContainsKey(hookType))
            {
                mapHook.Add(hookType, new List<Action>());
            }
            mapHook[hookType].Add(callback);
        }
    }

    private void runHook(HookType hookType)
    {
        if (mapHook.ContainsKey(hookType))
        {
            var list = mapHook[hookType];
            // Callbacks run in registration order; a Start hook added after this component's Start
            // has run never fires, since Unity calls Start once.
            foreach (var action in list)
            {
                action();
            }
        }
    }

    private void Start()
    {
        runHook(HookType.Start);
    }

    /// <summary>
    /// Unity calls Reset in the editor when the component is added or reset, so these hooks do not
    /// run in a player build.
    /// </summary>
    private void Reset()
    {
        runHook(HookType.Reset);
    }

    private void OnDisable()
    {
        runHook(HookType.OnDisable);
    }

    private void OnEnable()
    {
        runHook(HookType.OnEnable);
    }

    private void OnDistory()
    {
        runHook(HookType.OnDistory);
    }

    #endregion

    #region Collision Hook

    private long AddCollisionHook(HookCollisionType hookType,
                                  long id,
                                  Action<long, GameObject> callback,
                                  bool isNeedClean = false)
    {
        if (callback != null)
        {
            // Collision and trigger hooks get the same setup, a BoxCollider and a Rigidbody, since
            // Unity only sends these messages when a Rigidbody is involved. Existing components
            // are reused, but isKinematic is forced to true either way.
            if (hookType == HookCollisionType.OnCollisionEnter ||
                hookType == HookCollisionType.OnCollisionExit ||
                hookType == HookCollisionType.OnCollisionStay)
            {
                MonoBehaviourExtension.GetOrAddComponent<BoxCollider>(this);
                var rigidbody = MonoBehaviourExtension.GetOrAddComponent<Rigidbody>(this);
                rigidbody.isKinematic = true;
            }

            if (hookType == HookCollisionType.OnTriggerEnter ||
                hookType == HookCollisionType.OnTriggerExit ||
                hookType == HookCollisionType.OnTriggerStay)
            {
                MonoBehaviourExtension.GetOrAddComponent<BoxCollider>(this);
                var rigidbody = MonoBehaviourExtension.GetOrAddComponent<Rigidbody>(this);
                rigidbody.isKinematic = true;
            }

            if (!mapCollisionHook.ContainsKey(hookType))
            {
                mapCollisionHook.Add(hookType, new Dictionary<long, Action<long, GameObject>>());
            }
            // The id is recorded for group removal even if it is already registered and its new
            // callback is dropped below.
            if (isNeedClean)
            {
                if (mapNeedCleanHook.ContainsKey(hookType))
                {
                    mapNeedCleanHook[hookType].Add(id);
                }
                else
                {
                    mapNeedCleanHook.Add(hookType, new List<long>());
                    mapNeedCleanHook[hookType].Add(id);
                }
            }
            var map = mapCollisionHook[hookType];
            // A duplicate id keeps the first callback and ignores the new one, but the id is still
            // returned as if it had been added.
            if (!map.ContainsKey(id))
            {
                map.Add(id, callback);
            }
            return id;
        }
        return -1;
    }

    public void RemoveCollisionHook(HookCollisionType hookType, long hookId)
    {
        // Removal waits a frame, so the callback can still fire until then; this also lets a
        // callback ask to remove itself while runCollisionHook is enumerating the map, without the
        // dictionary changing during that foreach.
        DelayHelper.NextFrameDo(() =>
        {
            if (mapCollisionHook.ContainsKey(hookType))
            {
                var map = mapCollisionHook[hookType];
                if (map.ContainsKey(hookId))
                {
                    map.Remove(hookId);
                }
            }
        });
    }

    private void RemoveAllCollisionHook(HookCollisionType hookType)
    {
        DelayHelper.NextFrameDo(() =>
        {
            if (mapCollisionHook.ContainsKey(hookType))
            {
                Dictionary<long, Action<long, GameObject>> map = mapCollisionHook[hookType];
                map.Clear();
            }
        });
    }

    /// <summary>
    /// Runs immediately rather than next frame. Every recorded id for the type is removed from the
    /// callback map, but the recorded list itself is kept, so later calls try the same ids again.
    /// </summary>
    private void RemoveNeedCleanCollisionHook(HookCollisionType hookType)
    {
        if (mapNeedCleanHook.ContainsKey(hookType) && mapCollisionHook.ContainsKey(hookType))
        {
            var listNeddClean = mapNeedCleanHook[hookType];
            for (int i = 0; i < listNeddClean.Count; i++)
            {
                Dictionary<long, Action<long, GameObject>> map = mapCollisionHook[hookType];
                if (map.ContainsKey(listNeddClean[i]))
                {
                    map.Remove(listNeddClean[i]);
                }
            }
        }
    }

    /// <summary>
    /// Drops all collision callbacks at once and immediately; lifecycle hooks and the recorded
    /// clean-up ids stay.
    /// </summary>
    public void Clear()
    {
        mapCollisionHook.Clear();
    }

    /// <summary>
    /// Each callback receives its own registration id and the other object, e.g. id 7 registered
    /// for OnTriggerEnter is called as callback(7, enteringObject).
    /// </summary>
    private void runCollisionHook(HookCollisionType hookType, GameObject goWho)
    {
        if (mapCollisionHook.ContainsKey(hookType))
        {
            var map = mapCollisionHook[hookType];
            foreach (var key in map.Keys)
            {
                var callback = map[key];
                callback(key, goWho);
            }
        }
    }

    #region Call_System

    /// <summary>
    /// Unity passes the contact partner; only the partner's GameObject is handed on to the
    /// callbacks.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        runCollisionHook(HookCollisionType.OnCollisionEnter, collision.gameObject);
    }

    private void OnCollisionExit(Collision collision)
    {
        runCollisionHook(HookCollisionType.OnCollisionExit, collision.gameObject);
    }

    private void OnCollisionStay(Collision collision)
    {
        runCollisionHook(HookCollisionType.OnCollisionStay, collision.gameObject);
    }

    private void OnTriggerEnter(Collider collider)
    {
        runCollisionHook(HookCollisionType.OnTriggerEnter, collider.gameObject);
    }

    private void OnTriggerExit(Collider collider)
    {
        runCollisionHook(HookCollisionType.OnTriggerExit, collider.gameObject);
    }

    private void OnTriggerStay(Collider collider)
    {
        runCollisionHook(HookCollisionType.OnTriggerStay, collider.gameObject);
    }

    #endregion

    #endregion
}
