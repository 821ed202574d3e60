/*
 * Builds and caches one C_ShineTowerInfo per shine tower row.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;
public class ShineTowerCTable : BaseTable<ShineTowerCVO>
{
    private List<C_ShineTowerInfo> totalList = new List<C_ShineTowerInfo>();

    public List<C_ShineTowerInfo> GetTotalRewardData()
    {
        // The list is built only while the cache is empty, so later calls return the same list
        // object; with no rows the loop simply runs again on each call.
        if (totalList.Count == 0)
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                C_ShineTowerInfo info = new C_ShineTowerInfo();
                info.SetInfo(dataList[i].id);
                totalList.Add(info);
            }
        }
        return totalList;
    }
}
