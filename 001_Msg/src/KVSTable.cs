/*
 * Dictionary-backed keyed table that notifies listeners through its base class. Adding an existing
 * key overwrites the value and raises a change event. Adding a new key raises an add event, and
 * removing a key raises a remove event carrying the old value. Clear raises no event.
 */
using ClientDataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class KVSTable<KEY, VALUE> : SVO
{
    protected Dictionary<KEY, VALUE> mMap = new Dictionary<KEY, VALUE>();

    /// <summary>
    /// 增加
    /// </summary>
    public void Add(KEY key, VALUE value)
    {
        // Adding the same key twice is allowed: the second call replaces the value and reports a
        // change instead of an add.
        if (mMap.ContainsKey(key))
        {
            mMap[key] = value;
            DispatchEvent(DataEvent.Event_ProChange, value);
        }
        else
        {
            mMap.Add(key, value);
            DispatchEvent(DataEvent.Event_AddChild, value);
        }
    }
    /// <summary>
    /// 删除
    /// </summary>
    public void Remove(KEY key)
    {
        if (mMap.ContainsKey(key))
        {
            // The value is read before removal so the remove event can carry it to listeners.
            VALUE value = UnityMore.Get(mMap, key);
            mMap.Remove(key);
            DispatchEvent(DataEvent.Event_RemoveChild, value);
        }
    }
    /// <summary>
    /// 返回元素的数量
    /// </summary>
    public int Count { get { return mMap.Count; } }

    /// <summary>
    /// 清除数据集
    /// </summary>
    public virtual int Clear()
    {
        // Returns how many entries were dropped; listeners get no event for them.
        int c = mMap.Count;
        mMap.Clear();
        return c;
    }

    /// <summary>
    /// 判断是否包含指定主键
    /// </summary>
    public bool Has(KEY key)
    {
        return mMap.ContainsKey(key);
    }
    /// <summary>
    /// 获得数据定义对象
    /// </summary>
    public VALUE Get(KEY key)
    {
        if (mMap.ContainsKey(key))
        {
            return mMap[key];
        }
        // A missing key returns the type default, for example null for classes or 0 for int, so
        // callers can't tell it apart from a stored default.
        return default(VALUE);
    }

    /// <summary>
    /// 遍历
    /// </summary>
    public void DoIteration(Action<KEY, VALUE> callback)
    {
        if (callback == null) { return; }
        // Keys are copied first, so the callback can overwrite or add entries without breaking the
        // loop; keys added during the loop are not visited.
        foreach (var key in mMap.Keys.ToArray())
        {
            callback(key, mMap[key]);
        }
    }
}
