/// <summary>
/// Where a jump leads (UIManager.JumpUi). The values are the screen ids of the jump table
/// (CSV_JumpUIBase), named after what each jump opens.
/// </summary>
public class UI_JumpConfig
{
    public enum UI_JumpTypeEnum
    {
        None = 0,
        Hero = CSV_JumpUIBase.UI_Hero,
        Team = CSV_JumpUIBase.UI_Team,
        Bag = CSV_JumpUIBase.UI_Bag,
        GachaStore = CSV_JumpUIBase.UI_Activity,
        Summon = CSV_JumpUIBase.UI_HeroRecruit,
        WelfareHall = CSV_JumpUIBase.UI_WelfareHall,
        Vip = CSV_JumpUIBase.UI_VIP,
        GemThomas = CSV_JumpUIBase.UI_GemThomas,
        Quest = CSV_JumpUIBase.UI_Ladder,
        Ladder = CSV_JumpUIBase.UI_Arena,
        Trial = CSV_JumpUIBase.UI_Trial,
        Army = CSV_JumpUIBase.UI_Army,
        Chapter = CSV_JumpUIBase.UI_Story,
        Setting = CSV_JumpUIBase.UI_Setting,
        Shop = CSV_JumpUIBase.UI_Shop,
        SecretField = CSV_JumpUIBase.UI_SecretField,
    }
}
