/*
 * One rank reward row keyed by Id. After load, FliterData turns the Rank and ItemReward strings
 * into the map fields read by C_RankRewardInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using UI_struct;
public class RankRewardCVO : IRow
{
    //排序id
    public int Id;

    //类型
    public int RankType;

    //排名
    public string Rank;

    //奖励
    public string ItemReward;

    #region
    /// <summary>
    /// Null until FliterData runs.
    /// </summary>
    public Map _rankMap;

    public List<Map> _itemReward;
    #endregion

    public RankRewardCVO()
  	{
  	
  	}

  	public override int getKey()
  	{
  	  	return Id;
  	}

    public override void FliterData()
    {
        _rankMap  = ConvertHelper.ConverStringToUIStruct(Rank, '|');
        _itemReward = ConvertHelper.ConverStringToUIStructList(ItemReward, '|');
    }

}
