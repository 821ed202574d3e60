/*
 * Names five bag categories, with General as the default zero value.
 */
namespace UI_Enum
{
    public enum UIBagTypeEnum
    {
        General,
        EqpMaterial,
        EqpGem,
        HeroPieces,
        Rune
    }
}
