/*
 * Wraps one money tree row fetched by id from VipMoneyTreeCTable.
 * VipMoneyTreeCTable.GetDataByType_Times creates these wrappers, and SetInfo must run before any
 * getter.
 */
using System;
using Msg;
using UnityEngine;

public class VipMoneyTreeInfo
{
    private VipMoneyTreeCVO moneyTreeCvo;

    public void SetInfo(int id)
    {
        moneyTreeCvo = LoaderManager.Instance.GetTable<VipMoneyTreeCTable>().Get(id);
    }
    public int Id
    {
        get { return moneyTreeCvo.id; }
    }
    public int Times
    {
        get { return moneyTreeCvo.Times; }
    }
    public int Type
    {
        get { return moneyTreeCvo.Type; }
    }
    public int MoneyTreeCost
    {
        get { return moneyTreeCvo.moneyTreeCost; }
    }
    public int MoneyTreeGet
    {
        get{ return moneyTreeCvo.moneyTreeGet; }
    }
}
