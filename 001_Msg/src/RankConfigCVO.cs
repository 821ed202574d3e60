/*
 * One rank config row, keyed by Id, with no parsing step after load.
 */
using UnityEngine;

public class RankConfigCVO : IRow
{	
	//ID
	public int Id;

	//排名
	public int ranking;

	//排行榜类型
	public int type;

	//奖励类型
	public int rewardType;

    //排名数量
    public int rankNum;

    //邮件ID
    public int mailID;

    public RankConfigCVO()
    {
    }

  	public override int getKey()
  	{
		return Id;
  	}

}
