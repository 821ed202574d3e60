// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_ActivityBase
{
    #region 常量设定 SET__CONSTANT
	public const string AddSignItemCost = "21100004:1";  // 补签道具消耗
	public const int FirstRechargeID = 1004;  // 首冲活动ID
	public const int SignID = 1003;  // 签到活动ID
	public const int LoginID = 1002;  // 登录活动ID
	public const int CarnivalID = 1001;  // 狂欢活动ID
	public const int TotalRechargeID = 1005;  // 累计充值活动ID
	public const int GrowthPlanID = 1006;  // 成长计划活动ID
	public const int CD_KeyID = 1007;  // 礼包码活动ID
	public const int FinancePlanID = 1008;  // 理财计划活动ID

    #endregion



}
