// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_ArmyBase
{
    #region 常量设定 SET__CONSTANT
	public const string CreatArmyCost = "1:500";  // 创建公会消耗
	public const int ProtectTime = 1440;  // 退公会公会保护时间
	public const int ArmyOpenLevel = 1;  // 公会开启等级
	public const int ArmyNameLenth = 16;  // 创建公会名字长度
	public const int ArmyNoticeLenth = 40;  // 公会公告长度
	public const int ExploitID = 18;  // 贡献ID
	public const string PraiseReward = "18:5";  // 赞一次给的奖励
	public const int HelpOnceNum = 10;  // 每次激活人数
	public const int RedTimes = 5;  // 每日红包次数
	public const int RedRankID = 6;  // 红包排行界面ID
	public const int BuildingPositionNum = 3;  // 每一座建筑升级的次数
	public const int BuildingMailID = 13;  // 建筑升级邮件id
		
    #endregion

}
