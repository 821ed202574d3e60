/*
 * Scene table with lookups by scene resource name. Each public lookup shares one scan and turns a
 * miss into null or -1.
 */
using System.Collections.Generic;
using UnityEngine;


public class ScenceCTable : BaseTable<ScenceCVO> {

    public ScenceCTable()
    {
    }

    public string GetMusicFromScenceName(string scenceName)
    {
        ScenceCVO scenceCvo = GetScenceCVOByScenceName(scenceName);

        if (scenceCvo != null)
        {
            return scenceCvo.Music;
        }

        return null;
    }

    public string GetMapNameFromScenceName(string scenceName)
    {
        ScenceCVO scenceCvo = GetScenceCVOByScenceName(scenceName);

        if (scenceCvo != null)
        {
            return scenceCvo.SceneName;
        }

        return null;
    }

    /// <summary>
    /// Returns the matching row's id, or -1 when no row matches.
    /// </summary>
    public int GetMapNameFromScenceID(string scenceName)
    {
        ScenceCVO scenceCvo = GetScenceCVOByScenceName(scenceName);

        if (scenceCvo != null)
        {
            return scenceCvo.id;
        }

        return -1;
    }

    private ScenceCVO GetScenceCVOByScenceName(string scence)
    {
        // Matches SceneResource, not SceneName. The first hit wins, and a miss logs an error
        // before returning null.
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].SceneResource == scence)
            {
                return dataList[i];
            }
        }

        Logger.LogError(scence + "Is Not Exist");
        return null;
    }

    public List<ScenceCVO> GetAllData()
    {
        // The table's own list is returned, so changes to it change the table.
        return dataList;
    }
}
