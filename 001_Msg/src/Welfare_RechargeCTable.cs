/*
 * Groups recharge rows by totalType into lists of C_Welfare_ReChargeInfo and caches each group.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class Welfare_RechargeCTable : BaseTable<Welfare_RechargeCVO>
{
    /// <summary>
    /// Filled lazily per type; a type with no rows also caches an empty list.
    /// </summary>
    Dictionary<int, List<C_Welfare_ReChargeInfo>> cache_dic = new Dictionary<int, List<C_Welfare_ReChargeInfo>>();
    public List<C_Welfare_ReChargeInfo> GetAllDataByTotalType(int totalType)
    {
        // A cache hit returns the same list object as the first call, so any change a caller makes
        // stays visible to later callers.
        if(cache_dic.ContainsKey(totalType))
        {
            return cache_dic[totalType];
        }

        List<C_Welfare_ReChargeInfo> list = new List<C_Welfare_ReChargeInfo>();
        for(int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].totalType == totalType)
            {
                C_Welfare_ReChargeInfo info = new C_Welfare_ReChargeInfo();
                info.SetInfo(dataList[i].Id);
                list.Add(info);
            }
        }
        cache_dic.Add(totalType, list);
        return list; 
    }
}
