using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs a callback later, on coroutines of MainGame, so a pending call still runs after the object
/// that asked for it has closed or been destroyed.
/// </summary>
public class DelayHelper
{
    public static void DelayDo(float seconds, Action callback)
    {
        MainGame.Instance.StartCoroutine(CO_DelayDo(seconds, callback));
    }

    /// <summary>
    /// The argument is taken now and handed to the callback when it runs.
    /// </summary>
    public static void DelayDo<T>(float seconds, Action<T> callback, T arg)
    {
        DelayDo(seconds, () => callback(arg));
    }

    public static void NextFrameDo(Action callback)
    {
        AfterFrameDo(1, callback);
    }

    public static void AfterFrameDo(int frames, Action callback)
    {
        MainGame.Instance.StartCoroutine(CO_AfterFrameDo(frames, callback));
    }

    static IEnumerator CO_DelayDo(float seconds, Action callback)
    {
        yield return new WaitForSeconds(seconds);
        callback();
    }

    static IEnumerator CO_AfterFrameDo(int frames, Action callback)
    {
        for (int i = 0; i < frames; i++)
        {
            yield return null;
        }
        callback();
    }
}
