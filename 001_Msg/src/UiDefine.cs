/*
 * Central constants for UI code: integer ids for UI events and string names for canvases, a
 * camera, screens and widget prefabs. The event ids cover 1 to 24 with no repeats, so a new event
 * should take 25. Callers receive the string values, not the constant names. Renaming a constant
 * leaves its value alone, but editing a value changes what every user receives.
 */
using UnityEngine;
using UnityEngine.Events;

public class UIDefine
{
    //UiEvent define
    public const int Event_SceneProgress = 1;
    /// <summary>
    /// Value 23 sits out of numeric order here; ids follow their assigned values, not their
    /// position in the list.
    /// </summary>
    public const int Event_SceneProgressSmoonthClose = 23;
    public const int Event_ShowMainUIName = 2;
    public const int Event_OpenBattleFieldScene = 3;
    public const int Event_BattleBackToCurrentScene = 4;
    public const int Event_OpenArmyShop = 5;
    public const int Event_ArmyHelpExchange = 6;
    public const int Event_heroTipsCallBack = 7;
    public const int Event_HidestoryFingerguide = 8;
    public const int Event_UiTeamRefreshSpeedOrder = 9;
    public const int Event_UiTeamRefreshSecretField_GroupFormation = 10;
    public const int Event_UiSliverGet_RefreshAfterQuit = 11;
    public const int Event_UiQuickPuchase_CloseUi = 12;
    public const int Event_UiFriend_Operate = 13;
    public const int Event_UIBag_UpdateCurrentSelectItem = 14;
    public const int Event_UIBag_RefreshBag = 15;
    public const int Event_UIBag__RuneCompoundSelect = 16;
    public const int Event_UIWelfareCarnival_ReqAward = 17;
    public const int Event_UIRUNE_OnPosSelect = 18;
    public const int Event_UIRUNE_RuneInlay = 19;
    public const int Event_UIRUNE_RuneUnLoad = 20;
    public const int Event_UIRUNE_ReSetToggle = 21;
    public const int Event_UIRUNE_OpenAllInfo = 22;
    /// <summary>
    /// This is the highest event id in use, so 25 is the next free value.
    /// </summary>
    public const int Event_ChatButtonState = 24;

    // Canvas
    public const string UIRoot = "UIRoot";
    /// <summary>
    /// There are two name-label canvases: the world-camera constant holds "Canvas_NameLabel2" and
    /// the overlay constant holds "Canvas_NameLabel".
    /// </summary>
    public const string Canvas_NameLabel_WorldCamera = "Canvas_NameLabel2";
    public const string Canvas_NameLabe_OverLay = "Canvas_NameLabel";
    public const string Canvas_Background = "Canvas_Background";
    public const string Canvas_Loading = "Canvas_Loading";
    /// <summary>
    /// This value reads "Canvase_MessageBox", which differs from the constant's name; the value is
    /// what callers get.
    /// </summary>
    public const string Canvas_MessageBox = "Canvase_MessageBox";
    public const string Canvas_Effect = "Canvas_UiEffect";

    //UI
    public const string UI_Bag_RuneCompound = "UI_Bag_RuneCompound";
    public const string UI_Bag_Compound = "UI_Bag_Compound";
    public const string UI_Bag_Batchuse = "UI_Bag_Batchuse";
    public const string UI_Bag_GemUpgrade = "UI_Bag_GemUpgrade";
    public const string UI_Bag_GemBreak = "UI_Bag_GemBreak";
    public const string UI_Hero_SkillInfo = "UI_Hero_SkillInfo";
    public const string UI_Hero_GemInlay = "UI_Hero_GemInlay";
    public const string UI_Army_ArmyDonate = "UI_Army_ArmyDonate";
    public const string UI_Army_ArmyHelp = "UI_Army_ArmyHelp";
    public const string UI_Army_ArmyOfficial = "UI_Army_ArmyOfficial";
    public const string UI_Army_ArmyRed = "UI_Army_ArmyRed";
    public const string UI_Vip_GetItems = "UI_Vip_GetItems";
    // Camera
    public const string Camera_3DIcon = "Camera_3DIcon";
    //UI
    public const string UI_Tips = "UI_Tips";
    public const string UI_Tips_NoOrigin = "UI_Tips_NoOrigin";
    /// <summary>
    /// The name and value differ here: UI_HowToPlay_Tips yields "UI_Task_Tips".
    /// </summary>
    public const string UI_HowToPlay_Tips = "UI_Task_Tips";
    /// <summary>
    /// Widget values begin with either "Widget_" or "widget_". The casing varies between entries
    /// and must be kept exactly, because C# string equality is case-sensitive by default.
    /// </summary>
    public const string UI_TaskGuide_Item = "Widget_UI_TaskGuide_Item";
    public const string UI_Common_TaskItem = "Widget_UI_Task_Item";
    public const string UI_Task_DailyItem = "Widget_UI_Task_DailyItem";
    public const string UI_Common_Item = "Widget_UI_Common_Item";
    public const string UI_Common_ShopItem = "Widget_UI_Common_ShopItem";
    public const string UI_Activity_TotalRecharge_Reward = "Widget_UI_Activity_TotalRecharge_Reward";

    /// <summary>
    /// The value "UI_Story_FightNodeInfo" is longer than the constant's name.
    /// </summary>
    public const string UI_Story_FightNode = "UI_Story_FightNodeInfo";
    public const string UI_Story_Chest = "UI_Story_Chest";
    public const string UI_Story_Sweep = "UI_Story_Sweep";
    public const string UI_Story_Sweep_ItemController = "Widget_UI_Story_SweepReward";

    public const string UI_UILogin_Port = "Widget_UI_Login_Port";
    public const string UI_WelfareHall_SigninItem = "Widget_UI_WelfareHall_SigninItem";
    public const string UI_Arena_Reward_DanItem = "Widget_UI_Arena_Reward_DanItem";
    public const string UI_Arena_Reward_RankItem = "Widget_UI_Arena_Reward_RankItem";
    public const string UI_Arena_report_item = "Widget_UI_Arena_report_item";
    public const string UI_Arena__Role = "Widget_UI_Arena__Role";
    public const string UI_Talking = "Widget_UI_Talking";
    /// <summary>
    /// The value "widget_UI_Bag_Inventoryitem" uses a lower-case prefix and a lower-case "item".
    /// </summary>
    public const string UI_BagItem = "widget_UI_Bag_Inventoryitem";
    public const string UI_GetItems_Item = "Widget_UI_GetItems_Item";
    public const string UI_Hero_GemToggle = "widget_UI_Hero_GemToggle";
    public const string UI_Rune_InlayItem = "Widget_UI_Rune_Item";
    public const string UI_RuneCompound_ItemToggle = "widget_UI_RuneCompound_ItemToggle";
    public const string UI_Mail_ItemController = "Widget_UI_Mail_ItemController";
    public const string UI_Rank_togglescene = "Widget_UI_Rank_togglescene";
    public const string UI_Shop_togglescene = "Widget_UI_Shop_togglescene";
    public const string UI_Setting_HeroToggle = "widget_UI_Setting_HeroToggle";
    public const string UI_Setting_Language = "Widget_UI_Setting_Language";
    public const string UI_Team_HeroToggle = "Widget_UI_Team_HeroToggle";
    public const string UI_ArmyHelp_ItemInfo = "Widget_UI_ArmyHelp_ItemInfo";
    public const string UI_ArmyOfficial = "Widget_UI_ArmyOfficial";
    public const string UI_ArmyRed_Rank = "Widget_UI_ArmyRed_Rank";
    public const string UI_ArmyEvent_Praise = "Widget_UI_ArmyEvent_Praise";
    public const string UI_ArmyEvent_Help = "Widget_UI_ArmyEvent_Help";
    public const string UI_ArmyEvent_Red = "Widget_UI_ArmyEvent_Red";
    public const string UI_HeroRecruit_Item = "Widget_UI_HeroRecruit_Item";
    public const string UI_WelfareHall_togglescene = "Widget_UI_WelfareHall_togglescene";
    /// <summary>
    /// The name lacks a UI_ prefix, but the value still starts with Widget_.
    /// </summary>
    public const string LevelUp_Item = "Widget_LevelUp_Item";
    public const string UI_CityMap_Npc = "Widget_UI_CityMap_Npc";
    public const string UI_Thomas_Item = "widget_UI_Thomas_Item";
    /// <summary>
    /// This is the only widget constant whose name keeps the Widget_ prefix.
    /// </summary>
    public const string Widget_UI_Tips_Item = "Widget_UI_Tips_Item";
    public const string UI_BattleHall_battle = "Widget_UI_BattleHall_battle";
    /// <summary>
    /// UI_Task_Chest holds "UI_Common_Chest", another case where the name and value differ.
    /// </summary>
    public const string UI_Task_Chest = "UI_Common_Chest";
    public const string UI_Hero_ProperyTips = "UI_Hero_ProperyTips";
}
