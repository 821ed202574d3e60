// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_ThomasBase
{
    #region 常量设定 SET__CONSTANT
	public const int OpenLevel = 1;  // 开启等级
	public const int SilverCost = 1000;  // 白银消耗
	public const int DiamondCost = 50;  // 钻石消耗
	public const string ScheduleValueLuck = "1|2|3|4|5|6";  // 设置进度的范围
	public const int ScheduleValueMax = 300;  // 进度的最大值
	public const int ScheduleReduceTime = 300;  // 每5分钟进度减1点
	public const int CoinType = 15;  // 金币ID
		
    #endregion

}
