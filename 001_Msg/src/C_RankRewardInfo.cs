/*
 * Read-only view of one rank reward row. SetInfo loads it by id, and RankMap and ItemReward return
 * the maps the row parsed from its Rank and ItemReward strings.
 */
using UnityEngine;
using System.Collections.Generic;
using UI_struct;


public class C_RankRewardInfo
{
    private RankRewardCVO rankRewardCvo;

    public C_RankRewardInfo()
    {
    }
    public void SetInfo(int id)
    {
        rankRewardCvo = LoaderManager.Instance.GetTable<RankRewardCTable>().Get(id);

    }

    //排序id
    public int RankType
    {
        get { return rankRewardCvo.RankType; }
    }

    //排名
    public UI_struct.Map RankMap
    {
        get { return rankRewardCvo._rankMap; }
    }

    //奖励
    public List<Map> ItemReward
    {
        get { return rankRewardCvo._itemReward; }
    }
}
