/*
 * Looks up money tree rows by type and count, and counts the rows of type 2.
 */
using System;
using Msg;
using UnityEngine;

public class VipMoneyTreeCTable : BaseTable<VipMoneyTreeCVO>
{
    private int maxTimes = -1;

    /// <summary>
    /// Returns a new wrapper for the first row matching both values, or null when no row does.
    /// </summary>
    public VipMoneyTreeInfo GetDataByType_Times(int type, int times)
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].Type == type && dataList[i].Times == times)
            {
                VipMoneyTreeInfo info = new VipMoneyTreeInfo();
                info.SetInfo(dataList[i].id);
                return info;
            }
        }
        return null;
    }

    public int GetMaxTimes()
    {
        // Starts at -1 and adds one for each type-2 row, so four such rows give 3. With none it
        // stays -1, and the scan repeats on every call.
        if (maxTimes == -1)
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i].Type == 2) maxTimes++;
            }
        }
        return maxTimes;
    }
}
