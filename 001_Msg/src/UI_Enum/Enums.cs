/*
 * Declares hero-equipment enums: activatable gem slots and succinct counts, gem actions, equipment
 * panel tabs, and a two-way layout choice.
 */
namespace UI_Enum
{
	public enum Hero_EquipCanActivityEnum
	{
		GemPosition1 = 0,
		GemPosition2 = 1,
		GemPosition3 = 2,
		SussinctNum1 = 3,
		SussinctNum2 = 4,
		SussinctNum3 = 5,
		SussinctNum4 = 6,
	}

	public enum Hero_EquipGem_ConditionEnum
	{
		Inlay = 0,
		Unload = 1,
	}

	public enum Hero_EquipInfoPanleEnum
	{
		Strengthen = 0,
		Forge = 1,
		Succinct = 2,
		Inlay = 3,
		Default = 4,
	}

	public enum LayOutEnum
	{
		Horizontal = 0,
		Vectircal = 1,
	}
}
