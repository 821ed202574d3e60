/*
 * Recharge table; adds nothing to the base table.
 */
using UnityEngine;
using UI_struct;

public class RechargeCTable : BaseTable<RechargeCVO> {
    public RechargeCTable()
    {
    }
}
