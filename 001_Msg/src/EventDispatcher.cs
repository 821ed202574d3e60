using System;
using System.Collections.Generic;

/// <summary>
/// Listeners keyed by event code. DispatchEvent calls each listener of the code in the order they
/// were added, on a copy of the list, so a listener may add or remove listeners while it runs.
/// </summary>
public class EventDispatcher<T>
{
    private Dictionary<int, List<Action<T>>> mListeners = new Dictionary<int, List<Action<T>>>();

    public void AddListener(int eventCode, Action<T> callback)
    {
        List<Action<T>> list;
        if (!mListeners.TryGetValue(eventCode, out list))
        {
            list = new List<Action<T>>();
            mListeners.Add(eventCode, list);
        }
        list.Add(callback);
    }

    public void RemoveListener(int eventCode, Action<T> callback)
    {
        List<Action<T>> list;
        if (mListeners.TryGetValue(eventCode, out list))
        {
            list.Remove(callback);
        }
    }

    public void DispatchEvent(int eventCode, T param)
    {
        List<Action<T>> list;
        if (!mListeners.TryGetValue(eventCode, out list))
        {
            return;
        }
        foreach (Action<T> callback in list.ToArray())
        {
            callback(param);
        }
    }

    public void ClearEvent()
    {
        mListeners.Clear();
    }
}
