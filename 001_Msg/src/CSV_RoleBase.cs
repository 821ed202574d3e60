// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_RoleBase
{
    #region 常量设定 SET__CONSTANT
	public const int FemaleRoleID = 10002004;  // 女性ID
	public const int MaleRoleID = 10001008;  // 男性ID
	public const int IniLevel = 1;  // 玩家初始等级
	public const int LevelMax = 100;  // 玩家最高等级
	public const int EnergyRecoverTime = 300;  // 体力自动恢复时间
	public const string IniItems = "21300002:1000";  // 玩家初始道具
	public const int ChangeNameCost = 500;  // 更改玩家名字的消耗
	public const string HumanBorn = "30|5|34";  // 人类出生点
	public const string OrcBorn = "110|17|141";  // 兽人出生点
	public const int HumTask = 41010001;  // 人类出生任务
	public const int OrcTask = 42010001;  // 兽人出生任务
	public const int HumCityID = 1;  // 人类城池ID
	public const int OrcCityID = 2;  // 兽人城池ID
	public const int ShakeX = 15000;  // 震动X轴强度
	public const int ShakeY = 0;  // 震动Y轴强度
	public const int ShakeZ = 0;  // 震动Z轴强度
	public const int ShakeTime = 50000;  // 震动时间
	public const string PositionNumOpenLevel = "1|2|3|7|11|15";  // 队伍英雄槽开启等级
	public const int HumInitialTransfer = 9002;  // 人类玩家出生传送点
	public const int OrchidInitialTransfer = 5001;  // 兽人玩家出生传送点
	public const int HumGuideHero = 10002015;  // 人类教学英雄
	public const int OrcGuideHero = 10001006;  // 兽人教学英雄
	public const int ResurrectionTime = 20;  // 玩家复活所需时间
	public const string ResurrectionCost = "1:50";  // 玩家复活消耗
	public const string HumResurrectionTransfer = "1";  // 人类城池复活传送点
	public const string OrcResurrectionTransfer = "2";  // 兽人城池复活传送点
	public const string HumAchievementTask = "43201801|43201101|43200701|43200801|43202201|43200101|43200125|43200301|43200201|43200901|43200401|43200501|43200601";  // 人类成就任务
	public const string OrcAchievementTask = "43201849|43201101|43200701|43200801|43202201|43200101|43200125|43200301|43200201|43200901|43200401|43200501|43200601";  // 兽人成就任务
	public const string HumGuideTask = "44202101|44202501|44200301|44200201|44200901|44201101|44200401|44300801|44200501|44202301|44301301|44300701|44200601";  // 人类教学任务
	public const string OrchidGuideTask = "44202109|44202504|44200305|44200205|44200901|44201101|44200401|44300801|44200501|44202301|44301301|44300701|44200601";  // 兽人教学任务
	public const int ManualFightOpenLv = 5;  // 手动对战开启章节
	public const int HumFirstBattle = 1000001;  // 人类基础战役
	public const int OrcFirstBattle = 1000002;  // 兽人基础战役
	public const string IniPlayerName = "PlayerName1";  // 玩家初始名字
	public const int TeamOpenLv = 20;  // 组队开启等级
		
    #endregion

}
