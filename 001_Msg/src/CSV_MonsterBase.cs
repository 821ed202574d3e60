// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_MonsterBase
{
    #region 常量设定 SET__CONSTANT
	public const int PatrolRadiusValue = 2;  // 巡逻半径--格子
	public const int PatrolMinTimeValue = 10;  // 巡逻时间最小值--秒
	public const int PatrolMaxTimeValue = 20;  // 巡逻时间最大值--秒
		
    #endregion

}
