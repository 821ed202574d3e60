/*
 * Rank reward table with a filter by rank type.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankRewardCTable : BaseTable<RankRewardCVO> {
    public RankRewardCTable()
    {
    }

    public  List<C_RankRewardInfo> GetAllDataByRankType(int rankType)
    {
        List<C_RankRewardInfo> result = new List<C_RankRewardInfo>();
        for(int i = 0;i<dataList.Count;i ++)
        {
            // Each match becomes a view that looks its row up again by Id. Order follows the
            // table, and no match gives an empty list.
            if (dataList[i].RankType == rankType)
            {
                C_RankRewardInfo info = new C_RankRewardInfo();
                info.SetInfo(dataList[i].Id);
                result.Add(info);
            }
        }
        return result;
    }
}
