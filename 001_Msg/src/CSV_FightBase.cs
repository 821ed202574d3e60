// Editor Only , Do not Edit
using ProtoBuf;

/// <summary>
/// 常量基地
/// </summary>
public class CSV_FightBase
{
    #region 常量设定 SET__CONSTANT
	public const int RoleExpValue = 20;  // 玩家获得经验
	public const int HeroExpValue = 20;  // 英雄获得经验
	public const int CoinGetValue = 40;  // 金币获得
	public const int OriginalMana = 0;  // 战斗初始的mp值
	public const int MaxMana = 10;  // 最大的mp值
	public const int SetTurnMana = 1;  // 设置回合mp
	public const int SecretFiledRoleExpValue = 50;  // 玩家获得经验
	public const int SecretFiledHeroExpValue = 50;  // 英雄获得经验
	public const int SecretFiledCoinGetValue = 200;  // 金币获得
		
    #endregion

}
