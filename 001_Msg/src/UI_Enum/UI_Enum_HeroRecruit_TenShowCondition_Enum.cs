/*
 * Two return targets: BackMainPanel is 0, BackTenShowPanel is 1.
 */
namespace UI_Enum
{
    public enum UI_Enum_HeroRecruit_TenShowCondition_Enum
    {
        BackMainPanel,
        BackTenShowPanel
    }
}
