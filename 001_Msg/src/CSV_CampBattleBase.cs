// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_CampBattleBase
{
    #region 常量设定 SET__CONSTANT
	public const int OpenLv = 20;  // 开启等级
	public const int GodIniStayCityID = 1;  // 神初始重生城池
	public const string BattleStartTime = "21:00";  // 对战开始时间
	public const string BattleEndTime = "22:00";  // 对战结束时间
	public const string GodReward = "21200013:2|21200014:2|21200015:2|21200016:2";  // 神固定奖励
	public const int CampBattlePersonRankID = 4;  // 个人排行
	public const int CampBattleArmyRankID = 5;  // 公会排行
	public const string HumCityResurrectionTransfer = "3|2";  // 人类城池复活传送点
	public const string OrcCityResurrectionTransfer = "1|4";  // 兽人城池复活传送点
	public const int HumCityGodGrid = 84;  // 人类城池神灵格子
	public const string HumCityGodStation = "5|-3|-44";  // 人类城池神灵位置
	public const int OrcCityGodGrid = 37;  // 兽人城池神灵格子
	public const string OrcCityGodStation = "148|14|130";  // 兽人城池神灵位置
	public const string CreatureName = "CampBattle1004";  // 活动生物-名字
	public const string CreatureHeroId = "NPC020_3";  // 活动生物-模型
	public const int CreatureDialogID = 3001;  // 活动生物-NPC剧情
	public const int CreatureMailID = 12;  // NPC对话邮件
		
    #endregion

}
