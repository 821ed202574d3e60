/*
 * Builds help entries for a chosen item type, each pairing a table row with its item info, ordered
 * by the official rank the entry needs. Each row's price text parses into a single map split on
 * ':'.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Army_HelpCTable : BaseTable<Army_HelpCVO>
{
    public Army_HelpCTable() : base()
    {

    }

    /// <summary>
    /// Every row is wrapped, which loads its item info, before it is filtered by ItemType. OrderBy
    /// sorts ArmyOfficeNeed ascending and keeps table order for ties, and no match yields an empty
    /// list.
    /// </summary>
    public List<C_Army_HelpInfo> GetDataByItemType(int itemType) {
         List<C_Army_HelpInfo> info = new List<C_Army_HelpInfo>();
        for (int i = 0; i < dataList.Count; i++) {
            C_Army_HelpInfo infoIndex = new C_Army_HelpInfo();
            infoIndex.SetInfo(dataList[i].id);
            if (infoIndex.Iteminfo.ItemType != itemType) {
                continue;
            }
            info.Add(infoIndex);
        }

        info = info.OrderBy(t => t.ArmyOfficeNeed).ToList();
        return info;
    }
}

public class Army_HelpCVO : IRow
{
    public int id;
    public int Official;
    public int ItemId;
    public string price;

    public UI_struct.Map _price;

    public override int getKey()
    {
        return this.id;
    }

    public override void FliterData()
    {
        base.FliterData();

        _price = ConvertHelper.ConverStringToUIStruct(price,':');
    }
}
