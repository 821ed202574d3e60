/*
 * Read-only view of one rank config row, loaded by id in SetInfo; the properties read that row, so
 * SetInfo must come first.
 */
using UnityEngine;
using UI_struct;


public class C_RankConfigInFo 
{
    private RankConfigCVO rankConfigCvo;

    public C_RankConfigInFo()
    {
    }
    public void SetInfo(int id)
    {
        rankConfigCvo = LoaderManager.Instance.GetTable<RankConfigCTable>().Get(id);

    }

    public int Id
    {
        get { return rankConfigCvo.Id; }
    }

    public int Ranking
    {
        // RankConfigCTable.GetAllData drops rows where this is -1.
        get { return rankConfigCvo.ranking; }
    }

    public int Type
    {
        get { return rankConfigCvo.type; }
    }

    public int RewardType
    {
        get { return rankConfigCvo.rewardType; }
    }

    public int RankNum
    {
        get { return rankConfigCvo.rankNum; }
    }

    /// <summary>
    /// 排行榜发放奖励邮件表（canjvisiInfo）
    /// </summary>
    public int MailId
    {
        get { return rankConfigCvo.mailID; }
    }
}
