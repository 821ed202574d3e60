// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_LadderMatchBase
{
    #region 常量设定 SET__CONSTANT
	public const string SettlementTime = "00:00";  // 数据结算时间
	public const int NoMatchDay = 1;  // 赛季末尾未参赛者扣分天数
	public const int DeductScore = 200;  // 赛季末尾未参赛者扣分数量
	public const int InitialScore = 0;  // 初始积分
	public const int FightID = 1001;  // 对战界面ID
	public const int RankRefreshTime = 120;  // 排行榜刷新时间
	public const int RankID = 2;  // 排行榜ID
	public const int ChallengeTimes = 20;  // 玩家初始挑战次数
	public const string ImmediatelyOpenCost = "1:5";  // 立刻开启消耗
	public const string RobotTime = "0";  // 机器人间隔时间
	public const int RobotSuccessScore = 5;  // 机器人有50%的机会胜利
	public const string RoleExp = "20";  // 玩家每胜利一次获得玩家经验
	public const string HeroExp = "20";  // 玩家每胜利一次获得英雄经验
	public const string SpiritCost = "2";  // 体力消耗
	public const string OpenLV = "19";  // 天梯开启等级
	public const string OpenTime = "11:00:00-13:00:00|17:00:00-19:00:00|21:00:00-23:00:00";  // 开启匹配时间
		
    #endregion

}
