/*
 * Groups upgrade rows by skill index so that one skill's levels can be found without scanning the
 * whole table.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillUpCTable : BaseTable<SkillUpCVO>
{
    //技能索引 下级技能csvVo列表
    Dictionary<int, List<SkillUpCVO>> dictionary = new Dictionary<int, List<SkillUpCVO>>();
    
    public override void SetData(CSVSheet sheet)
    {
        // Base loading runs first so that dataList is filled before grouping. Each group keeps its
        // rows in table order.
        base.SetData(sheet);

        for (int i = 0; i < dataList.Count; i ++)
        {
            int key = dataList[i].SkillIndex;
            if (!dictionary.ContainsKey(key))
            {
                dictionary.Add(key,new List<SkillUpCVO>() {dataList[i]});
            }
            else
            {
                dictionary[key].Add(dataList[i]);
            }
        }
    }

    /// <summary>
    /// Returns the first row in the index's group with the given level, or null when the index or
    /// the level is absent.
    /// </summary>
    public SkillUpCVO GetData(int skillIndex,int SkillLevel)
    {
        if (dictionary.ContainsKey(skillIndex))
        {
            List<SkillUpCVO> listByIndex = dictionary[skillIndex];
            for (int i = 0; i < listByIndex.Count; i ++)
            {
                if (listByIndex[i].SkillLv == SkillLevel)
                {
                    return listByIndex[i];
                }
            }
        }
        return null;
    }
}
