/*
 * Scene NPC table that lists all NPC ids, or the NPCs in one scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScenceNpcCTable : BaseTable<ScenceNpcCVO> {

    public ScenceNpcCTable()
    {
    }
    //获取表的所有Npc的ID，以便生成全部NPC
    public List<int> GeTotalNpcId()
    {
        List<int> totalNpcId = new List<int>();
        for (int i = 0; i < dataList.Count; i++)
        {
            // Takes every row in table order; ids are not deduplicated.
            totalNpcId.Add(dataList[i].id);
        }
        return totalNpcId;
    }

    //根据场景（地图）ID 获取场景中的NPC
    public List<C_ScenceNpcInfo> GetScenceNpcDataByScenceId(int ScenceId)
    {
        List<C_ScenceNpcInfo> scenceNpcInfoList = new List<C_ScenceNpcInfo>();
        
        for(int i=0;i< dataList.Count ; i++)
        {
            // Each match gets its own view, which loads its row again by id; an unknown scene
            // gives an empty list.
            if(dataList[i].SceneID == ScenceId)
            {
                C_ScenceNpcInfo scenceNpcInfo = new C_ScenceNpcInfo();
                scenceNpcInfo.SetInfo(dataList[i].id);
                scenceNpcInfoList.Add(scenceNpcInfo);
            }
        }
        return scenceNpcInfoList;
    }
}
