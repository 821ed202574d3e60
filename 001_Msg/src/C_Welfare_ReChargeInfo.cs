/*
 * Wraps one recharge reward row, fetched by id from Welfare_RechargeCTable, and exposes its
 * threshold, type, id and parsed reward list; SetInfo must be called before any getter.
 */
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class C_Welfare_ReChargeInfo
{
    private Welfare_RechargeCVO rechargeCvo;

    public void SetInfo(int id)
    {
        rechargeCvo = LoaderManager.Instance.GetTable<Welfare_RechargeCTable>().Get(id);
    }
    public List<UI_struct.Map> RewardList {
        get 
        {
            return rechargeCvo.rewardList;
        }
    }
    public int TotalValue {
        get { return rechargeCvo.totalValue; }
    }
    public int TotalType {
        get { return rechargeCvo.totalType; }
    }
    public int Id {
        get { return rechargeCvo.Id; }
    }
}
