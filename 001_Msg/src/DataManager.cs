/*
 * Creates one instance per type on first request, through T's parameterless constructor, and
 * returns that same instance afterwards from a dictionary held by the DataManager singleton; Clear
 * drops them all so later requests build fresh ones.
 */
using System;
using System.Collections.Generic;
using DataBaseSpace;

public class DataManager : SingletonGeneric<DataManager>
{
    private Dictionary<string, object> classDefineDict = new Dictionary<string, object>();

    public T getObject<T>()
    {
        // Keyed by the bare type name without namespace, so two types sharing a name would share
        // one entry.
        string typeName = typeof(T).Name;
        if (classDefineDict.ContainsKey(typeName))
        {
            return (T)classDefineDict[typeName];
        }

        T table = Activator.CreateInstance<T>();
        classDefineDict[typeName] = table;
        return table;
    }

    public static T GetTable<T>()
    {
        return SingletonGeneric<DataManager>.Instance.getObject<T>();
    }

    //////重置数据操作
    public void Clear()
    {
        classDefineDict.Clear();
    }

    /////////////////////////////////////////////////////////////////////////服务器登陆相关量
    public List<SeverInfo> SeverLoginList = new List<SeverInfo>();
}
