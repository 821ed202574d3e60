using System;

/// <summary>
/// Base of the client data objects: listeners keyed by event code, told of each change the data
/// dispatches (the CustomEvent_* and DataEvent codes of the subclasses).
/// </summary>
public class SVO
{
    private EventDispatcher<object> eventDispatcher = new EventDispatcher<object>();

    public void AddListener(int _eventCode, Action<object> _callback)
    {
        eventDispatcher.AddListener(_eventCode, _callback);
    }

    public void RemoveListener(int _eventCode, Action<object> _callback)
    {
        eventDispatcher.RemoveListener(_eventCode, _callback);
    }

    public void DispatchEvent(int _eventCode, object _param = null)
    {
        eventDispatcher.DispatchEvent(_eventCode, _param);
    }
}
