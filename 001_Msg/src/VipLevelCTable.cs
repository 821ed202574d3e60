/*
 * GetMaxLevel returns the number of VIP level rows, not the largest id.
 */
using Msg;
using UnityEngine;
public class VipLevelCTable : BaseTable<VipLevelCVO>
{
    public int GetMaxLevel()
    {
        return dataList.Count;
    }
}
