/*
 * Table of official rows keyed by id, holding a name key, a contribution and a kickcost.
 */
using UnityEngine;
using System.Collections.Generic;

public class Army_OfficalCTable : BaseTable<Army_OfficalCVO>
{
    public Army_OfficalCTable() : base()
    {

    }

    /// <summary>
    /// Returns one wrapper per row in table order, each filled by looking its row up again by id;
    /// an empty table gives an empty list.
    /// </summary>
    public List<C_Army_OfficalInfo> GetTotalData() {
        List<C_Army_OfficalInfo> info = new List<C_Army_OfficalInfo>();

        for (int i = 0; i < dataList.Count; i++) {
            C_Army_OfficalInfo data = new C_Army_OfficalInfo();
            data.SetInfo(dataList[i].id);
            info.Add(data);
        }

        return info;
    }
}

public class Army_OfficalCVO : IRow
{
    public int id;
    public string OfficialName;
    public int contribution;
    public int kickcost;

    public override int getKey()
    {
        return this.id;
    }
}
