/*
 * GetMaxTimes returns the row count, so three diamond rows give a maximum of 3.
 */
using Msg;
using UnityEngine;

public class VipDiamondCTable : BaseTable<VipDiamondCVO>
{
    public int GetMaxTimes()
    {
        return dataList.Count;
    }
}
