/*
 * Maps a dummy name to its path for one of five model types. Each type has its own static cache,
 * filled on first use from the Dummy CSV sheet.
 */
using UnityEngine;
using System.Collections.Generic;


public class DummyHelper
{
    //人形模型
    static Dictionary<string, string> dummyHuman = new Dictionary<string, string>();
    //蜘蛛模型
    static Dictionary<string, string> dummySpyder = new Dictionary<string, string>();
    //车模型
    static Dictionary<string, string> dummyCar = new Dictionary<string, string>();
    //狼模型
    static Dictionary<string, string> dummyWolf = new Dictionary<string, string>();
    //NPC
    static Dictionary<string, string> dummyBox = new Dictionary<string, string>();

    /// <summary>
    /// Types 0 to 4 pick a cache, and any other type returns string.Empty before anything loads.
    /// </summary>
    public static string GetDummyPath(string dummyName, int type)
    {
        Dictionary<string, string> dic = null;

        switch (type)
        {
            case 0: dic = dummyHuman; break;
            case 1: dic = dummySpyder; break;
            case 2: dic = dummyCar; break;
            case 3: dic = dummyWolf; break;
            case 4: dic = dummyBox; break;
            default: return string.Empty;
        }

        //init
        if (dic.Count == 0)
        {
            // Only rows whose DummyType equals type are read, and a later row with the same Dummy
            // name overwrites an earlier one. If no row matches, the cache stays empty and the
            // sheet is queried again on the next call.
            var sheet = ResMan.Instance.LoadCSV("Dummy");
            var rows = sheet.Query_Sync(CSVHash.Set("DummyType", type));
            for(int i =0;i<rows.Length;i++)
            {
                var dummy = rows[i].Get("Dummy");
                var path = rows[i].Get("Path");
                dic[dummy] = path;
            }
        }

        // A name missing from the cache makes the indexer throw KeyNotFoundException instead of
        // returning empty.
        return dic[dummyName];
    }
}
