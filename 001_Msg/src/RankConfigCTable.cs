/*
 * Rank config table that can list every row as a view object.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankConfigCTable : BaseTable<RankConfigCVO>
{
    public RankConfigCTable()
    {
    }
    public List<C_RankConfigInFo> GetAllData()
    {
        List<C_RankConfigInFo> result = new List<C_RankConfigInFo>();
        for(int i = 0;i< dataList.Count;i ++)
        {
            C_RankConfigInFo info = new C_RankConfigInFo();
            info.SetInfo(dataList[i].Id);
            // Rows whose ranking is -1 are left out; the rest keep table order.
            if(info.Ranking != -1)
                result.Add(info);
        }
        return result;
    }
}
