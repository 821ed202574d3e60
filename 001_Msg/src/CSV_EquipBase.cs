// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_EquipBase
{
    #region 常量设定 SET__CONSTANT
	public const int StrengthenOpenLv = 7;  // 强化开启等级
	public const int SuccinctOpenLv = 15;  // 精炼开启等级
	public const int ForgeOpenLv = 11;  // 锻造开启等级
	public const int InlayOpenLv = 20;  // 镶嵌开启等级
	public const string GemPositionOpenLv = "1|2|3";  // 宝石格子开锁等级
	public const string SuccinctNumOpenLv = "1|2|3|4";  // 精炼次数开放等级
	public const string SuccinctCost = "21100001:2";  // 增加锁定次数消耗
	public const string SuccinctLockCost = "21100001:2";  // 锁定几个属性的消耗
	public const string SuccinctCoinCost = "3:1000";  // 精炼消耗
		
    #endregion

}
