// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_JumpUIBase
{
    #region 常量设定 SET__CONSTANT
	public const int UI_Hero = 1;  // 观察球英雄UI
	public const int UI_Team = 2;  // 组队界面
	public const int UI_Bag = 3;  // 背包面板
	public const int UI_Chapter = 4;  // 副本界面
	public const int UI_HeroRecruit = 5;  // 英雄招募面板
	public const int UI_WelfareHall = 6;  // 福利大厅面板界面
	public const int UI_VIP = 7;  // VIP界面
	public const int UI_Activity = 8;  // 活动界面
	public const int UI_GemThomas = 9;  // 宝石托马斯界面
	public const int UI_Task = 10;  // 任务界面
	public const int UI_Ladder = 11;  // 天梯界面
	public const int UI_Shop = 12;  // 商店界面
	public const int UI_Trial = 13;  // 试炼界面
	public const int UI_Arena = 14;  // 竞技场界面
	public const int UI_Army = 15;  // 公会界面
	public const int UI_Story = 16;  // 剧情界面
	public const int UI_Setting = 17;  // 设置界面
	public const int UI_SecretField = 18;  // 秘境界面
		
    #endregion

}
