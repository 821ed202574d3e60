/*
 * Holds one money tree row keyed by id, with its type, count, cost and gain.
 */
using System;
using Msg;
using UnityEngine;

public class VipMoneyTreeCVO : IRow
{
    public int id;
    public int Times;
    public int Type;
    public int moneyTreeCost;
    public int moneyTreeGet;

    public override int getKey()
    {
        return id;
    }
}
