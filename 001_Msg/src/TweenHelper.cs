/*
 * Thin static wrappers that turn typed arguments into the Hashtable form TweenAnimation expects,
 * always with linear easing. Completion callbacks are routed through an EventPumpHelper component
 * added to the target, which receives the method name "RunCallback" and the Action as its
 * parameter. Each generic overload only binds its argument into a parameterless Action through
 * createFunc, then forwards. The To methods pass a duration under "time", while the By methods
 * pass the same target keys to the same TweenAnimation calls with "speed" instead. The shake
 * methods fall back to DelayHelper for callbacks.
 */
using System;
using System.Collections;
using UnityEngine;

public sealed class TweenHelper
{
    /// <summary>
    /// The argument is captured at the moment of the call. A null callback gives null, so
    /// attachCallback and the shake methods skip it.
    /// </summary>
    public static Action createFunc<T>(Action<T> callback, T arg)
    {
        if (callback == null)
            return null;

        return () => callback(arg);
    }

    public static bool HasComponent<T>(GameObject go) where T : Component
    {
        return go.GetComponent<T>() != null;
    }

    /// <summary>
    /// Returns the existing component, or adds one and returns it, so repeated tweens on one object
    /// share a single helper.
    /// </summary>
    public static T GetOrAddComponent<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component != null)
            return component;

        go.AddComponent<T>();
        component = go.GetComponent<T>();
        return component;
    }

    /// <summary>
    /// Call this at most once per args table, because Hashtable.Add throws ArgumentException if
    /// these keys are already present. It returns early when the callback is null, so tweens
    /// without a callback add no helper component.
    /// </summary>
    static void attachCallback(Hashtable args, GameObject go, Action callback)
    {
        if (callback == null)
            return;

        GetOrAddComponent<EventPumpHelper>(go);
        args.Add("onCompleteTarget", go);
        args.Add("onComplete", "RunCallback");
        args.Add("onCompleteParams", callback);
    }

    public static void LookTo(GameObject go, Vector3 value, float seconds, float delay = 0f, Action callback = null)
    {
        // Only LookTo restricts the turn to the y axis; LookBy passes no axis.
        Hashtable args = TweenAnimation.Hash("lookTarget", value, "time", seconds, "delay", delay, "axis", "y", "easeType", TweenAnimation.EaseType.linear);
        attachCallback(args, go, callback);
        TweenAnimation.LookTo(go, args);
    }

    public static void LookTo<T>(GameObject go, Vector3 value, float seconds, float delay = 0f, Action<T> callback = null, T arg = default(T))
    {
        LookTo(go, value, seconds, delay, createFunc(callback, arg));
    }

    public static void MoveTo(GameObject go, Vector3 value, float seconds, bool isLocal = false, float delay = 0f, Action callback = null)
    {
        // isLocal is forwarded unchanged. Callers choose whether value is read in local or world
        // space.
        Hashtable args = TweenAnimation.Hash("position", value, "time", seconds, "isLocal", isLocal, "delay", delay, "easeType", TweenAnimation.EaseType.linear);
        attachCallback(args, go, callback);
        TweenAnimation.MoveTo(go, args);
    }

    public static void MoveTo<T>(GameObject go, Vector3 value, float seconds, bool isLocal = false, float delay = 0f, Action<T> callback = null, T arg = default(T))
    {
        MoveTo(go, value, seconds, isLocal, delay, createFunc(callback, arg));
    }

    public static void RotateTo(GameObject go, Vector3 value, float seconds, float delay = 0f, Action callback = null)
    {
        Hashtable args = TweenAnimation.Hash("rotation", value, "time", seconds, "delay", delay, "easeType", TweenAnimation.EaseType.linear);
        attachCallback(args, go, callback);
        TweenAnimation.RotateTo(go, args);
    }

    public static void RotateTo<T>(GameObject go, Vector3 value, float seconds, float delay = 0f, Action<T> callback = null, T arg = default(T))
    {
        RotateTo(go, value, seconds, delay, createFunc(callback, arg));
    }

    public static void ScaleTo(GameObject go, Vector3 value, float seconds, float delay = 0f, Action callback = null)
    {
        Hashtable args = TweenAnimation.Hash("scale", value, "time", seconds, "delay", delay, "easeType", TweenAnimation.EaseType.linear);
        attachCallback(args, go, callback);
        TweenAnimation.ScaleTo(go, args);
    }

    public static void ScaleTo<T>(GameObject go, Vector3 value, float seconds, float delay = 0f, Action<T> callback = null, T arg = default(T))
    {
        ScaleTo(go, value, seconds, delay, createFunc(callback, arg));
    }

    /// <summary>
    /// The speed-based variant uses the same lookTarget key and the same TweenAnimation.LookTo
    /// call, so value means the same thing as in LookTo.
    /// </summary>
    public static void LookBy(GameObject go, Vector3 value, float speed, float delay = 0f, Action callback = null)
    {
        Hashtable args = TweenAnimation.Hash("lookTarget", value, "speed", speed, "delay", delay, "easeType", TweenAnimation.EaseType.linear);
        attachCallback(args, go, callback);
        TweenAnimation.LookTo(go, args);
    }

    public static void LookBy<T>(GameObject go, Vector3 value, float speed, float delay = 0f, Action<T> callback = null, T arg = default(T))
    {
        LookBy(go, value, speed, delay, createFunc(callback, arg));
    }

    /// <summary>
    /// Same keys and call as MoveTo, with speed in place of time, so value is read the same way as
    /// MoveTo's target rather than as an offset.
    /// </summary>
    public static void MoveBy(GameObject go, Vector3 value, float speed, bool isLocal = false, float delay = 0f, Action callback = null)
    {
        Hashtable args = TweenAnimation.Hash("position", value, "speed", speed, "isLocal", isLocal, "delay", delay, "easeType", TweenAnimation.EaseType.linear);
        attachCallback(args, go, callback);
        TweenAnimation.MoveTo(go, args);
    }

    public static void MoveBy<T>(GameObject go, Vector3 value, float speed, bool isLocal = false, float delay = 0f, Action<T> callback = null, T arg = default(T))
    {
        MoveBy(go, value, speed, isLocal, delay, createFunc(callback, arg));
    }

    /// <summary>
    /// As with the other By methods, the only difference from RotateTo is speed replacing time.
    /// </summary>
    public static void RotateBy(GameObject go, Vector3 value, float speed, float delay = 0f, Action callback = null)
    {
        Hashtable args = TweenAnimation.Hash("rotation", value, "speed", speed, "delay", delay, "easeType", TweenAnimation.EaseType.linear);
        attachCallback(args, go, callback);
        TweenAnimation.RotateTo(go, args);
    }

    public static void RotateBy<T>(GameObject go, Vector3 value, float speed, float delay = 0f, Action<T> callback = null, T arg = default(T))
    {
        RotateBy(go, value, speed, delay, createFunc(callback, arg));
    }

    /// <summary>
    /// Like the other By methods, this reuses ScaleTo's keys and TweenAnimation call, with speed
    /// instead of seconds.
    /// </summary>
    public static void ScaleBy(GameObject go, Vector3 value, float speed, float delay = 0f, Action callback = null)
    {
        Hashtable args = TweenAnimation.Hash("scale", value, "speed", speed, "delay", delay, "easeType", TweenAnimation.EaseType.linear);
        attachCallback(args, go, callback);
        TweenAnimation.ScaleTo(go, args);
    }

    public static void ScaleBy<T>(GameObject go, Vector3 value, float speed, float delay = 0f, Action<T> callback = null, T arg = default(T))
    {
        ScaleBy(go, value, speed, delay, createFunc(callback, arg));
    }

    /// <summary>
    /// Starts an independent shake for each non-zero vector, all sharing seconds and delay, and
    /// isLocal applies only to the position shake. No callback is attached to any tween. Instead it
    /// runs after seconds via DelayHelper, with delay not added, and it runs even when all three
    /// vectors are zero.
    /// </summary>
    public static void Shake(GameObject go, Vector3 position, Vector3 rotation, Vector3 scale, float seconds, bool isLocal = false, float delay = 0f, Action callback = null)
    {
        if (position != Vector3.zero)
        {
            TweenAnimation.ShakePosition(go, TweenAnimation.Hash("x", position.x, "y", position.y, "z", position.z, "time", seconds, "isLocal", isLocal, "delay", delay));
        }
        if (rotation != Vector3.zero)
        {
            TweenAnimation.ShakeRotation(go, TweenAnimation.Hash("x", rotation.x, "y", rotation.y, "z", rotation.z, "time", seconds, "delay", delay));
        }
        if (scale != Vector3.zero)
        {
            TweenAnimation.ShakeScale(go, TweenAnimation.Hash("x", scale.x, "y", scale.y, "z", scale.z, "time", seconds, "delay", delay));
        }
        if (callback != null)
        {
            DelayHelper.DelayDo(seconds, callback);
        }
    }

    public static void Shake<T>(GameObject go, Vector3 position, Vector3 rotation, Vector3 scale, float seconds, bool isLocal = false, float delay = 0f, Action<T> callback = null, T arg = default(T))
    {
        Shake(go, position, rotation, scale, seconds, isLocal, delay, createFunc(callback, arg));
    }

    public static void ShakePosition(GameObject go, Vector3 position, float seconds, bool isLocal = false, float delay = 0f, Action callback = null)
    {
        // A zero vector starts no tween but still fires the callback after seconds, so callers
        // waiting on completion still proceed.
        if (position != Vector3.zero)
        {
            Hashtable args = TweenAnimation.Hash("x", position.x, "y", position.y, "z", position.z, "time", seconds, "isLocal", isLocal, "delay", delay);
            attachCallback(args, go, callback);
            TweenAnimation.ShakePosition(go, args);
        }
        else if (callback != null)
        {
            DelayHelper.DelayDo(seconds, callback);
        }
    }

    public static void ShakePosition<T>(GameObject go, Vector3 position, float seconds, bool isLocal = false, float delay = 0f, Action<T> callback = null, T arg = default(T))
    {
        ShakePosition(go, position, seconds, isLocal, delay, createFunc(callback, arg));
    }

    public static void ShakeRotation(GameObject go, Vector3 rotation, float seconds, float delay = 0f, Action callback = null)
    {
        // Same rule as ShakePosition: a zero rotation skips the tween, but the callback still runs
        // through DelayHelper.
        if (rotation != Vector3.zero)
        {
            Hashtable args = TweenAnimation.Hash("x", rotation.x, "y", rotation.y, "z", rotation.z, "time", seconds, "delay", delay);
            attachCallback(args, go, callback);
            TweenAnimation.ShakeRotation(go, args);
        }
        else if (callback != null)
        {
            DelayHelper.DelayDo(seconds, callback);
        }
    }

    public static void ShakeRotation<T>(GameObject go, Vector3 rotation, float seconds, float delay = 0f, Action<T> callback = null, T arg = default(T))
    {
        ShakeRotation(go, rotation, seconds, delay, createFunc(callback, arg));
    }

    public static void ShakeScale(GameObject go, Vector3 scale, float seconds, float delay = 0f, Action callback = null)
    {
        // Same rule again for scale: the tween's completion is used when it starts, and
        // DelayHelper is used when it doesn't.
        if (scale != Vector3.zero)
        {
            Hashtable args = TweenAnimation.Hash("x", scale.x, "y", scale.y, "z", scale.z, "time", seconds, "delay", delay);
            attachCallback(args, go, callback);
            TweenAnimation.ShakeScale(go, args);
        }
        else if (callback != null)
        {
            DelayHelper.DelayDo(seconds, callback);
        }
    }

    public static void ShakeScale<T>(GameObject go, Vector3 scale, float seconds, float delay = 0f, Action<T> callback = null, T arg = default(T))
    {
        ShakeScale(go, scale, seconds, delay, createFunc(callback, arg));
    }
}
