/*
 * Static wrapper around one shared EventDispatcher keyed by integer event codes. Listeners receive
 * an object payload, and ClearEvent drops every registration at once.
 */
using System;

public class UIEventManager
{

    /// <summary>
    /// Static, so callbacks stay registered across scenes until RemoveListener or ClearEvent is
    /// called.
    /// </summary>
    static EventDispatcher<object> eventDispatcher = new EventDispatcher<object>();

    /// <summary>
    /// 监听请求的返回
    /// 监听来自服务器的返回
    /// </summary>
    public static void AddListener(int  _eventCode, Action<object> _callback)
    {
        eventDispatcher.AddListener(_eventCode, _callback);
    }
		
    public static void RemoveListener(int _eventCode, Action<object> _callback)
    {
        eventDispatcher.RemoveListener(_eventCode, _callback);
    }
		
    public static void DispatchEvent(int _eventCode, object _param = null)
    {
        eventDispatcher.DispatchEvent(_eventCode, _param);
    }

    public static void ClearEvent()
    {
        eventDispatcher.ClearEvent();
    }

}
