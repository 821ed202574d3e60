// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_TrialBase
{
    #region 常量设定 SET__CONSTANT
	public const int RankID = 7;  // 排行榜ID
	public const int RoleExpValue = 20;  // 玩家获得经验
	public const int HeroExpValue = 20;  // 英雄获得经验
	public const int CoinGetValue = 40;  // 金币获得
	public const int SpiritCost = 2;  // 体力消耗
		
    #endregion

}
