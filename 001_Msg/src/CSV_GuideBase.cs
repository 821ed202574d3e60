// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_GuideBase
{
    #region 常量设定 SET__CONSTANT
	public const string HumGuidePrefab = "Diana_fight";  // 人类引导模型
	public const string HumRewardPrefab = "Vito_fight";  // 人类奖励模型
	public const string OrcGuidePrefab = "NPC001_1_fight";  // 兽人引导
	public const string OrcRewardPrefab = "Brook_fight";  // 兽人奖励
		
    #endregion

}
