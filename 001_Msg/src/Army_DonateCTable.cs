/*
 * Stores donation rows and answers two lookups: the row for a given times and donateType pair, and
 * how many rows share a donateType. The second lookup is memoised in cache_dic. Each row parses
 * its coinCost text into a list of maps when FliterData runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class Army_DonateCTable : BaseTable<Army_DonateCVO>
{
    /// <summary>
    /// Maps a donateType to its row count and is filled lazily by GetTotalNumByType.
    /// </summary>
    Dictionary<int, int> cache_dic = new Dictionary<int, int>();

    public Army_DonateCTable() : base()
    {

    }

    /// <summary>
    /// The first row in list order that matches both values wins; no match logs an error and
    /// returns null.
    /// </summary>
    public C_Army_DonateInfo GetDataByTimes_Type(int times,int type) {
        for (int i = 0; i < dataList.Count; i++) {
            if (dataList[i].times == times && dataList[i].donateType == type) {
                C_Army_DonateInfo info = new C_Army_DonateInfo();
                info.SetInfo(dataList[i].id);
                return info;
            }
        }

        Logger.LogError(string.Format("Times--{0} Type--{1} is Not Exist", times, type));
        return null;
    }

    /// <summary>
    /// The first call for a type counts the matching rows and stores the count, zero included, and
    /// later calls return the stored value. For example, rows typed 1, 1, 2 give 2 for type 1.
    /// </summary>
    public int GetTotalNumByType(int type) {
        if (cache_dic.ContainsKey(type)) {
            return cache_dic[type];
        }
        else {
            List<Army_DonateCVO> typeList = new List<Army_DonateCVO>();
            for (int i = 0; i < dataList.Count; i++) {
                if (dataList[i].donateType == type) {
                    typeList.Add(dataList[i]);
                }
            }

            cache_dic.Add(type, typeList.Count);
            return cache_dic[type];
        }
    }
}

public class Army_DonateCVO : IRow
{
    public int id;
    public int times;
    public int donateType;
    public string coinCost;
    public int capital;
    public int armyExp;
    public int contribution;
    public int exploit;

    public List<UI_struct.Map> _coinCost;

    public override int getKey()
    {
        return this.id;
    }

    public override void FliterData()
    {
        base.FliterData();

        _coinCost = ConvertHelper.ConverStringToUIStructList(coinCost,'|'); 
    }
}
