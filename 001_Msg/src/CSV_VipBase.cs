// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_VipBase
{
    #region 常量设定 SET__CONSTANT
	public const int VipShopID = 5;  // 神灵赠送物品ID
	public const int GodGiveMoneyNum = 100;  // 拥有神灵赠送货币次数
	public const string GodGiveMoneyLuck = "1|2|3|4|5|6|7|8";  // 神灵赠送货币机率
	public const int GodGiveMoneyValue = 20000;  // 神灵赠送货币数量
	public const int GodGiveRefresh = 4320;  // 神灵赠送刷新时间
	public const int VIP1FreeLevel = 100;  // VIP1免费盟会等级上限（超出需支付消耗）
		
    #endregion

}
