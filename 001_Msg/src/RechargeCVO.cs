/*
 * One recharge row keyed by id. FliterData parses the CoinNum and DailyCoin strings with ':' into
 * the lowercase Map fields, which C_RechargeInfo returns.
 */
using UnityEngine;
using UI_struct;

public class RechargeCVO : IRow
{
    public int id;		//充值ID

    public int type;		//货币类型

    public string CoinNum;	//充值数额

    public string DailyCoin;	//每日领取

    public Map coinNum;       //充值数额

    public Map dailyCoin;     //每日领取

    public int rechargeNum;	//充值金额

    public RechargeCVO()
  	{
  	
  	}

   public override int getKey()
   {
  	  	return id;
   }
   public override void FliterData()
   {
       coinNum = ConvertHelper.ConverStringToUIStruct(CoinNum, ':');
       dailyCoin = ConvertHelper.ConverStringToUIStruct(DailyCoin, ':');
   }
}
