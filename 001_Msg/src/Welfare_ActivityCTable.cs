/*
 * Wraps every welfare activity row in a Welfare_ActivityInfo, in table order, and returns a new
 * list on each GetAllData call.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;
public class Welfare_ActivityCTable :  BaseTable<Welfare_ActivityCVO>
{
    public List<Welfare_ActivityInfo> GetAllData()
    {
        List<Welfare_ActivityInfo> list = new List<Welfare_ActivityInfo>();
        for(int i = 0; i < dataList.Count; i++)
        {
            Welfare_ActivityInfo info = new Welfare_ActivityInfo();
            info.SetInfo(dataList[i].id);
            list.Add(info);
        }
        return list;
    }
}
