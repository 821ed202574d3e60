// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_ArenaBase
{
    #region 常量设定 SET__CONSTANT
	public const string SettlementTime = "22:00";  // 数据结算时间
	public const int InitialScore = 0;  // 初始积分
	public const int MatchingRefreshTime = 5;  // 匹配刷新时间（单位:分钟）
	public const int FightID = 1001;  // 对战界面ID
	public const int RankID = 1;  // 排行榜ID
	public const int ChallengeTimes = 20;  // 玩家初始挑战次数
	public const int RankRefreshTime = 120;  // 排行榜刷新时间
	public const string GemThomasCost = "17:50";  // 宝石托马斯开启消耗
	public const string RoleExp = "20";  // 玩家每胜利一次获得玩家经验
	public const string HeroExp = "20";  // 玩家每胜利一次获得英雄经验
	public const string SpiritCost = "2";  // 体力消耗
	public const string GemThomasDiamondCost = "1:50";  // 宝石托马斯开启消耗钻石
		
    #endregion

}
