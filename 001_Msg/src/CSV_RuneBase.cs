// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_RuneBase
{
    #region 常量设定 SET__CONSTANT
	public const int OpenLv = 1;  // 篆刻开启等级
	public const string PositionOpenLv = "15|20|25|30|35|40";  // 神符开启等级
		
    #endregion

}
