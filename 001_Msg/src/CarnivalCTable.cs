/*
 * Selects the carnival rows for one day and wraps each one in a C_Welfare_CarnivalInfo.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;
public class CarnivalCTable : BaseTable<CarnivalCVO>
{
    /// <summary>
    /// Scans every row and keeps table order, building a fresh list on each call; a day with no
    /// rows yields an empty list.
    /// </summary>
    public List<C_Welfare_CarnivalInfo> GetDataByDay(int day)
    {
        List<C_Welfare_CarnivalInfo> infos = new List<C_Welfare_CarnivalInfo>();
        for(int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].day == day)
            {
                C_Welfare_CarnivalInfo info = new C_Welfare_CarnivalInfo();
                info.SetInfo(dataList[i].Id);
                infos.Add(info);
            }
        }
        return infos;
    }
}
