/*
 * Lists ten UiPromoteTypeEnum targets, numbered in order from UI_Hero at zero.
 */
namespace UI_Enum
{
    public enum UiPromoteTypeEnum
    {
        UI_Hero,
        UI_Bag ,
        UI_HeroRecruit,
        UI_Friend,
        UI_Mail ,
        UI_WelfareHall ,
        UI_VIP ,
        UI_GuideTask,
        UI_Task ,
        UI_MainGroupButton,
    }
}
