/*
 * Keeps one shared ClientSystem that caches ISystem objects by type name, creating each on first
 * request. Clear resets every cached system but keeps it in the cache.
 */
using System;
using System.Collections.Generic;

public class ClientSystem
{
    private static ClientSystem _Instance;
    public static ClientSystem Instance
    {
        get
        { 
            // The single instance is created on the first read of Instance.
            if (_Instance == null)
            {
                _Instance = new ClientSystem();
            }
            return _Instance;
        }
    }

    private ClientSystem()
    {

    }

    private Dictionary<string, ISystem> systemDict = new Dictionary<string, ISystem>();
    /// <summary>
    /// 获取一个系统
    /// </summary>
    public T GetSystem<T>() where T : ISystem
    {
        // The key is the simple type name, so types with the same Name in different namespaces
        // share one entry.
        string name = typeof(T).Name;
        if (systemDict.ContainsKey(name))
        {
            return (T)systemDict[name];
        }
        else
        {
            // Needs a parameterless constructor on T; otherwise CreateInstance throws.
            T system = System.Activator.CreateInstance<T>();
            systemDict[name] = system;
            return system;
        }
         
    }
    /// <summary>
    /// 重置系统
    /// </summary>
    public void Clear()
    {
        // Entries are not removed, so later GetSystem calls return these same reset objects.
        foreach (KeyValuePair<string,ISystem> keyValue in systemDict)
        {
            keyValue.Value.ResetSystem();
        }
    }
}
