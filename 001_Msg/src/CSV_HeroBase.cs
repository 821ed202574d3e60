// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_HeroBase
{
    #region 常量设定 SET__CONSTANT
	public const int HeroInitialLv = 1;  // 英雄初始等级
	public const int HeroMaxLv = 100;  // 英雄最高等级
	public const int HPGrowthToValue = 1500000;  // 怪物战力计算参数：生命值成长转换比例值
	public const int AtkGrowthToValue = 200000;  // 怪物战力计算参数：物理攻击成长转换比例值
	public const int DefGrowthToValue = 100000;  // 怪物战力计算参数：物防成长转换比例值
	public const int MatkGrowthToValue = 200000;  // 怪物战力计算参数：魔法攻击成长转换比例值
	public const int MdefGrowthToValue = 100000;  // 怪物战力计算参数：魔防成长转换比例值
	public const int SpeedGrowthToValue = 150000;  // 怪物战力计算参数：速度成长转换比例值
	public const int MoveMana = 1;  // 英雄移动mp的消耗
	public const string EquipOpenLv = "10|5|12|5|10|8|8|12";  // 英雄开启等级
	public const int HPForceValue = 100000;  // 生命值属性换算成战力的转换值
	public const int AtkForceValue = 750000;  // 进攻属性换算成战力的转换值
	public const int DefForceValue = 1500000;  // 防御属性换算成战力的转换值
	public const int MatkForceValue = 750000;  // 魔法攻击属性换算成战力的转换值
	public const int MdefForceValue = 1500000;  // 魔法防御属性换算成战力的转换值
	public const int SpeedForceValue = 1000000;  // 速度属性换算成战力的转换值
	public const int DodgeForceValue = 12000;  // 闪避属性换算成战力的转换值
	public const int HitForceValue = 8000;  // 命中属性换算成战力的转换值
	public const int CritForceValue = 12000;  // 暴击属性换算成战力的转换值
	public const int ToughForceValue = 8000;  // 韧性属性换算成战力的转换值
	public const int CritAddForceValue = 9000;  // 增加暴击伤害属性换算成战力的转换值
	public const int CritRedForceValue = 9000;  // 减少暴击伤害属性换算成战力的转换值
	public const int AtkDamageAddForceValue = 36000;  // 物理伤害增加属性换算成战力的转换值
	public const int AtkDamageRedForceValue = 36000;  // 物理伤害减免属性换算成战力的转换值
	public const int MatkDamageAddForceValue = 36000;  // 魔法伤害增加属性换算成战力的转换值
	public const int MatkDamageRedForceValue = 36000;  // 魔法伤害减免属性换算成战力的转换值
	public const int FinalDamageAddForceValue = 60000;  // 最终伤害增加属性换算成战力的转换值
	public const int FinalDamageRedForceValue = 60000;  // 最终伤害减免属性换算成战力的转换值
	public const int DamageAbsorbForceValue = 18000;  // 伤害吸收属性换算成战力的转换值
	public const int DamageBounceForceValue = 18000;  // 伤害反弹属性换算成战力的转换值
	public const int HeroUpgradeItem1 = 21100014;  // 英雄升级所需道具1
	public const int HeroUpgradeItem2 = 21100015;  // 英雄升级所需道具2
	public const int HeroUpgradeItem3 = 21100016;  // 英雄升级所需道具3
		
    #endregion

}
