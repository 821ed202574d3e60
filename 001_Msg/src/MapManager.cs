/*
 * Holds a keyed table inside a singleton manager, where SELF is the derived manager type passed to
 * SingletonGeneric, so each derived manager has its own Instance and map. Add and Set both insert
 * or overwrite, Get returns the type's default for a missing key, and Clear reports how many
 * entries it dropped.
 */
using System;
using System.Linq;
using System.Collections.Generic;

public class MapManager<SELF, KEY, VALUE> : SingletonGeneric<SELF>
	where SELF : new()
{
	protected Dictionary<KEY, VALUE> map = new Dictionary<KEY, VALUE>();
	protected MapManager() { }

	public Int32 Count { get { return map.Count; } }

	public Int32 Clear()
	{
		Int32 len = map.Count;
		map.Clear();
		return len;
	}
	public bool Has(KEY key)
	{
		return map.ContainsKey(key);
	}

	public void Add(KEY key, VALUE value)
	{
		this.Set(key, value);
	}

	public void Set(KEY key, VALUE value)
	{
		if (map.ContainsKey(key))
		{
			map[key] = value;
		}
		else
		{
			map.Add(key, value);
		}
	}
	public VALUE Get(KEY key)
	{
		if (!map.ContainsKey(key))
		{
			return default(VALUE);
		}
		return map[key];
	}

	public void Remove(KEY key)
	{
		map.Remove(key);
	}

	public void DoIteration(Action<KEY, VALUE> callback)
	{
		if (null != callback)
		{
			// use copy to free up remove limit, like remove, add
			foreach (var key in map.Keys.ToArray())
			{
				callback(key, map[key]);
			}
		}
	}
}
