/*
 * Read-only view of one recharge row, loaded by id in SetInfo. CoinNum and DailyCoin return the
 * Maps the row parsed from its strings, so SetInfo must run before any property is read.
 */
using UnityEngine;
using UI_struct;


public class C_RechargeInfo 
{
    private RechargeCVO rechargeCvo;

    public C_RechargeInfo()
    {
    }

    public int Id
    {
        get { return rechargeCvo.id; }
    }

    public int Type
    {
        get { return rechargeCvo.type; }
    }

    public Map CoinNum
    {
        get { return rechargeCvo.coinNum; }
    }

    public Map DailyCoin
    {
        get { return rechargeCvo.dailyCoin; }
    }

    public int RechargeNum
    {
        get { return rechargeCvo.rechargeNum; }
    }

    public void SetInfo(int id)
    {
        rechargeCvo = LoaderManager.Instance.GetTable<RechargeCTable>().Get(id);

    }
}
