// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_TavernBase
{
    #region 常量设定 SET__CONSTANT
	public const int OrcOneTavern = 1001;  // 兽人单次神秘酒馆消耗
	public const int OrcTenTavern = 1002;  // 兽人10次神秘酒馆消耗
	public const int HumOneTavern = 1003;  // 人类单次神秘酒馆消耗
	public const int HumTenTavern = 1004;  // 人类10次次神秘酒馆消耗
	public const string OrcOneTavernCostItem = "21100002:1";  // 兽人单次神秘酒馆消耗道具
	public const string OrcTenTavernCostItem = "21100002:10";  // 兽人10次神秘酒馆消耗道具
	public const string HumOneTavernCostItem = "21100003:1";  // 人类单次神秘酒馆消耗道具
	public const string HumTenTavernCostItem = "21100003:10";  // 人类10次次神秘酒馆消耗道具
	public const int FreeTavernCountdown = 1440;  // 公会单次神秘酒馆CD时间(分钟)
	public const string HumFirstTavern = "2001|2002|2003|2004|2005|2006|2007|2008|2009|2010";  // 人类初始神秘酒馆
	public const string OrcFirstTavern = "3001|3002|3003|3004|3005|3006|3007|3008|3009|3010";  // 兽人初始神秘酒馆
	public const int HumWeekTavern = 1011;  // 人类周神秘酒馆
	public const int OrcWeekTavern = 1016;  // 兽人周神秘酒馆
	public const int WeekTavernTimes = 10;  // 周神秘酒馆次数
	public const int WeekTavernIniProperty = 0;  // 周神秘酒馆初始资源
	public const int WeekTavernPropertyVariable = 2500;  // 周神秘酒馆递减量
		
    #endregion

}
