/// <summary>
/// Item type (the ItemType column of the Item table), the same numbers as the
/// Client_Define.ItemInfoType__ constants. Nothing gives the hero experience type's number: it
/// follows the others in the order of first use.
/// </summary>
public enum ItemType
{
	_1_upgrade_item = Client_Define.ItemInfoType__Genenal,
	_2_hero_skill_gem = Client_Define.ItemInfoType__Gem,
	_3_hero_chip = Client_Define.ItemInfoType__Hero,
	_4_equip_rune = Client_Define.ItemInfoType__Rune,
	_5_equip_item = Client_Define.ItemInfoType__EquipMaterial,
	EItemType_HeroExp,
}

/// <summary>
/// Equipment positions 1 to 8 on a hero (weapon, belt, clothes, shoes, gloves, brooch, armour,
/// ring).
/// </summary>
public enum HeroEquipType
{
	e_equip_one_1 = 1,
	e_equip_two_2 = 2,
	e_equip_three_3 = 3,
	e_equip_four_4 = 4,
	e_equip_five_5 = 5,
	e_equip_six_6 = 6,
	e_equip_seven_7 = 7,
	e_equip_eight_8 = 8,
}

/// <summary>
/// Result of one recruit draw (SC_TavernExtract.posType). A plain item is 0, the value the ten-draw
/// show starts its "previous result" from; the others follow in the order of first use.
/// </summary>
public enum eHeroRecruitResultType
{
	Result_Item = 0,
	Result_PieceOld,
	Result_TenPieceOldRandom,
	Result_TenNewHeroRandom,
	Result_HeroRandom,
}

/// <summary>
/// Task conditions (the TaskCondition column of the Task table) that the code tests by name:
/// 1002 counts a currency (ConditionValue[1] is the coin id), 1006 is fought at an NPC (its text
/// names NpcId).
/// </summary>
public enum TaskCondition
{
	Coin2 = 1002,
	BOSSPK = 1006,
}

/// <summary>
/// CS_RoleResurgence.type; numbered in the order of first use.
/// </summary>
public enum RoleResurgenceType
{
	RoleResurgence_Later,
	RoleResurgence_Now,
}

/// <summary>
/// CS_TeamDispose.type of an answer: 0 answers an invitation (S_TeamREQ type 0), as 1 answers an
/// application.
/// </summary>
public enum AnswerType
{
	AnswerType_Agree = 0,
}

/// <summary>
/// Recruit pool picked by the index of a Summon jump; numbered in the order of first use.
/// </summary>
public enum PoolType
{
	Friendship,
}

/// <summary>
/// UI_Shop's open parameter: 100 plus the index of the entry in the shop menu (shops sorted as in
/// the Shop table, shop 5 left out), so 103 is the guild shop (shop 4), as 102 is the arena shop.
/// </summary>
public enum ShopTab
{
	Guild = 103,
}

/// <summary>
/// Server error codes (ErrorBody.code) handled in GlobalMsg; nothing gives their numbers, so they
/// count from 1 (0 is no error) in the order of first use.
/// </summary>
public enum ERROR_CODE
{
	ERR_PLAYER_STATUS_IS_VIP = 1,
	ERR_VIP_EXP_INSUFFICIENT,
	ERR_PHYSICAL_STRENGTH_INSUFFICIENT,
	ERR_COIN_INSUFFICIENT,
}

/// <summary>
/// Key of a story chapter's open condition (the Condition column, -1 for none), as StoryData and
/// UI_Story_OpenCondition read it: 1 level, 2 total stars, 3 the previous chapter's stars.
/// </summary>
public enum StoryConditionRequireTarEnum
{
	Lv = 1,
	Stars,
	TodayStarNums,
}

/// <summary>
/// Story step kinds (Story.Todo.type) and, per kind, the action (Story.Todo.what), in the order
/// StoryFile plays them.
/// </summary>
public enum StoryTodoType
{
	GameObject,
	NavMesh,
	Animation,
	Tween,
}

public enum StoryGameObjectType
{
	ChangeTransform,
	LookAt,
	ChangeVisible,
	Say,
}

public enum StoryNaveMeshType
{
	Move,
	Flow,
	Attr,
	Effect,
}

public enum StoryAnimationType
{
	Play,
	Attr,
}

public enum StoryTweenType
{
	TransformTo,
	TransformBy,
	Shake,
}

/// <summary>
/// Item use type (C_ItemInfo.UseType): 1 gives a currency, _UseEffect1 holding the coin id and
/// the amount, as stamina items do.
/// </summary>
public static class ItemUseTypeEnum
{
	public const int Stamina = 1;
}

/// <summary>
/// Event codes of PlayerVO: 1 when the player's full info, name included, has arrived.
/// </summary>
public static class PlayerFieldEnum
{
	public const int name = 1;
}
