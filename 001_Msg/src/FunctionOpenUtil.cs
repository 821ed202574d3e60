/*
 * Decides whether a game feature is unlocked. Each feature is known by a UI class name or a string
 * constant, mapped to a numeric id in openFunctionDic; that id selects a FunctionOpenInfo row from
 * ResMan, where OpenType 1 compares the player level and OpenType 2 compares the guide task number
 * against Openvalue. A failed check can show a localized tip built from the row's OpenDes text.
 * Separate helpers gate equipment gem and succinct slots by equipment quality, and rune slots by a
 * RuneOpenCTable row with its own tip.
 */
using System.Collections.Generic;
using System.Linq;
using UI_Enum;

public class FunctionOpenUtil
{
    public const string open_Activity = "Activity";
    public const string open_Trusteeship = "Trusteeship";
    public const string open_HeroRaise = "HeroRaise";
    public const string open_Escape = "Escape";
    public const string open_ChapterSweep = "ChapterSweep";
    public const string open_TeamArena = "TeamArena";
    public const string open_TeamSecretField = "TeamCamp";
    public const string open_CampBattle = "CampBattle";
    public const string open_EquipStrength = "EquipStrength";
    public const string open_EquipForge = "EquipForge";
    public const string open_EquipSuccinct = "EquipSuccinct";
    public const string open_EquipInlay = "EquipInlay";
    public const string open_Rune = "Rune";
    public const string open_Decompose = "Decompose";
    public const string open_GroupDungeon = "GroupDungeon";
    public const string open_HeroUpgrade = "HeroUpgrade";
    public const string open_BattleSetSpeerd = "BattleSetSpeerd";
    public const string open_HeroSkill = "HeroSkill";
    public const string open_NewEquipOpen = "NewEquipOpen";
    public const string open_NewTeamPostion = "NewTeamPostion";

    /// <summary>
    /// Ids 1 to 45 each appear exactly once, which GetFunctionNameById relies on to map an id back
    /// to its name; typeof(...).Name is the bare class name, so callers pass that same string.
    /// </summary>
    private static Dictionary<string, int> openFunctionDic = new Dictionary<string, int>()
    {
        { typeof(UI_Hero).Name, 1 },
        { typeof(UI_Team).Name, 2 },
        { typeof(UI_Bag).Name, 3 },
        { typeof(UI_BattleHall).Name, 4 },
        { typeof(UI_HeroRecruit).Name, 5 },
        { typeof(UI_Army_Main).Name, 6 },
        { typeof(UI_Friend).Name, 7 },
        { typeof(UI_Mail).Name, 8 },
        { typeof(UI_Talking).Name, 9 },
        { typeof(UI_WelfareHall).Name, 10 },
        { open_Activity, 11 },
        { typeof(UI_Vip).Name, 12 },
        { open_Trusteeship, 13 },
        { open_HeroRaise, 14 },
        { open_Escape, 15 },
        { open_ChapterSweep, 16 },
        { open_TeamArena, 17 },
        { open_TeamSecretField, 18 },
        { typeof(UI_Trial).Name, 19 },
        { typeof(UI_Ladder).Name, 20 },
        { typeof(UI_Arena).Name, 21 },
        { open_CampBattle, 22 },
        { open_EquipStrength, 23 },
        { open_EquipForge, 24 },
        { open_EquipSuccinct, 25 },
        { open_EquipInlay, 26 },
        { open_Rune, 27 },
        { typeof(UI_Shop).Name, 28 },
        { typeof(UI_Camp).Name, 29 },
        { typeof(UI_Story).Name, 30 },
        { typeof(UI_Task_Guide).Name, 31 },
        { typeof(UI_Task_Main).Name, 32 },
        { typeof(UI_Rank).Name, 33 },
        { typeof(UI_Notice).Name, 34 },
        { typeof(UI_PlayerTeam).Name, 35 },
        { open_GroupDungeon, 36 },
        { open_HeroUpgrade, 37 },
        { open_BattleSetSpeerd, 38 },
        { typeof(UI_WorldMap).Name, 39 },
        { typeof(UI_SecretField).Name, 40 },
        { open_HeroSkill, 41 },
        { open_NewEquipOpen, 42 },
        { open_NewTeamPostion, 43 },
        { typeof(UI_GemThomas).Name, 44 },
        { open_Decompose, 45 },
    };

    public static int GetFunctionOpenIdByUiName(string ui)
    {
        // An unknown name yields -1, which CheckPlayerFunctionCanOpen and the tip helper pass on
        // to ResMan unchanged.
        if (openFunctionDic.ContainsKey(ui))
        {
            return openFunctionDic[ui];
        }
        return -1;
    }

    public static string GetFunctionNameById(int id)
    {
        // Scans every entry and takes the first match; an id with no entry leaves the array empty,
        // and indexing [0] then throws IndexOutOfRangeException.
        return openFunctionDic.Where(info => info.Value == id).Select(info => info.Key).ToArray()[0];
    }

    public static bool CheckFunctionCanOpen(string ui, bool showTips = true)
    {
        // Names missing from the table count as open without consulting ResMan.
        if (openFunctionDic.ContainsKey(ui))
        {
            int id = openFunctionDic[ui];
            return CheckFunctionCanOpen(id, showTips);
        }
        return true;
    }

    public static bool CheckPlayerFunctionCanOpen(string name, int playerLv)
    {
        int id = GetFunctionOpenIdByUiName(name);
        FunctionOpenInfo info = SingletonGeneric<ResMan>.Instance.LoadCSV_UiFuctionOpenInFo(id);
        // No row means no restriction, so the feature counts as open.
        if (info == null)
        {
            return true;
        }

        bool canOpen = false;
        // Only level rows (OpenType 1) can pass here; any other type returns false, unlike the id
        // overload below, which also handles guide-task rows.
        if (info.OpenType == 1)
        {
            canOpen = playerLv >= info.Openvalue;
        }
        return canOpen;
    }

    public static bool CheckFunctionCanOpen(int id, bool showTips = true)
    {
        FunctionOpenInfo info = SingletonGeneric<ResMan>.Instance.LoadCSV_UiFuctionOpenInFo(id);
        if (info == null)
        {
            return true;
        }

        bool canOpen = false;
        if (info.OpenType == 1)
        {
            // For example a player at level 12 against an Openvalue of 10 passes.
            canOpen = ClientDateBase.Instance().PlayerInfoData.Lv >= info.Openvalue;
        }
        else if (info.OpenType == 2)
        {
            // With no guide task info the task condition counts as met; otherwise that task's
            // TaskNum must reach Openvalue.
            if (ClientDateBase.Instance().MainTaskData.GetGuildTaskInfo() == null)
            {
                canOpen = true;
            }
            else
            {
                canOpen = ClientDateBase.Instance().MainTaskData.GetGuildTaskInfo().TaskNum >= info.Openvalue;
            }
        }

        // The tip appears only when the check failed and showTips is set; OpenType values other
        // than 1 and 2 leave canOpen false and so show it too.
        if (!canOpen && showTips)
        {
            string tips = GetUiFunctionOpenTips(id);
            ErrorDialog.ShowTips(tips);
        }
        return canOpen;
    }

    public static string GetUiFunctionOpenTips(string ui)
    {
        int id = GetFunctionOpenIdByUiName(ui);
        return GetUiFunctionOpenTips(id);
    }

    private static string GetUiFunctionOpenTips(int uitypeID)
    {
        FunctionOpenInfo info = SingletonGeneric<ResMan>.Instance.LoadCSV_UiFuctionOpenInFo(uitypeID);
        string tips = string.Empty;
        // A missing row gives an empty tip.
        if (info == null)
        {
            return tips;
        }

        string openValue;
        if (info.OpenType == 1)
        {
            openValue = info.Openvalue.ToString();
        }
        else
        {
            // Non-level rows show one less than Openvalue; an Openvalue of 8 puts 7 into the text.
            openValue = (info.Openvalue - 1).ToString();
        }

        // Every %1 in the localized text is replaced by that value.
        tips = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(info.OpenDes, false, false).Replace("%1", openValue);
        return tips;
    }

    public static bool JudeUI_HeroFuctionPanelCanUse(Hero_EquipCanActivityEnum _enum, EquipInFo _equipInfo)
    {
        bool canUse = false;
        // Minimum qualities come from these literal lists, parsed on each call: gem slots 1 to 3
        // need quality 1, 2 and 3, and succinct slots 1 to 4 need 1 to 4.
        string[] gemQualities = "1|2|3".Split('|');
        string[] succinctQualities = "1|2|3|4".Split('|');

        // Enum members without a case here leave canUse false.
        switch (_enum)
        {
            case Hero_EquipCanActivityEnum.GemPosition1:
                canUse = _equipInfo.Quality >= int.Parse(gemQualities[0]);
                break;
            case Hero_EquipCanActivityEnum.GemPosition2:
                canUse = _equipInfo.Quality >= int.Parse(gemQualities[1]);
                break;
            case Hero_EquipCanActivityEnum.GemPosition3:
                canUse = _equipInfo.Quality >= int.Parse(gemQualities[2]);
                break;
            case Hero_EquipCanActivityEnum.SussinctNum1:
                canUse = _equipInfo.Quality >= int.Parse(succinctQualities[0]);
                break;
            case Hero_EquipCanActivityEnum.SussinctNum2:
                canUse = _equipInfo.Quality >= int.Parse(succinctQualities[1]);
                break;
            case Hero_EquipCanActivityEnum.SussinctNum3:
                canUse = _equipInfo.Quality >= int.Parse(succinctQualities[2]);
                break;
            case Hero_EquipCanActivityEnum.SussinctNum4:
                canUse = _equipInfo.Quality >= int.Parse(succinctQualities[3]);
                break;
        }
        return canUse;
    }

    public static bool CanRunePosOpen(int pos, C_HeroInFo info)
    {
        RuneOpenCVO runeOpen = SingletonGeneric<LoaderManager>.Instance.GetTable<RuneOpenCTable>().Get(pos);
        // A position with no RuneOpenCTable row counts as open.
        if (runeOpen == null)
        {
            return true;
        }

        int openType = runeOpen._open.Key;
        int openValue = runeOpen._open.Value;
        // The row's _open pair sets the rule: key 1 needs hero level at least the value, key 2
        // hero quality at least the value, and any other key keeps the slot closed.
        return (openType == 1 && info.HeroLv >= openValue) || (openType == 2 && info.HeroQulity >= openValue);
    }

    public static void ShowRunePosOpenTips(int pos)
    {
        RuneOpenCVO runeOpen = SingletonGeneric<LoaderManager>.Instance.GetTable<RuneOpenCTable>().Get(pos);
        // Unlike CanRunePosOpen, this reads the row without a null check, so a position with no
        // row throws NullReferenceException.
        int openValue = runeOpen._open.Value;
        string tips = string.Empty;

        if (runeOpen._open.Key == 1)
        {
            tips = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroRune1006", false, false).Replace("%1", openValue.ToString());
        }
        else
        {
            // Values of 6 and above fold into 1 to 5 by modulo, with 0 turned into 5; 7 gives 2,
            // 10 gives 5, and values up to 5 stay as they are.
            int star = openValue >= 6 ? openValue % 5 : openValue;
            if (star == 0)
            {
                star = 5;
            }
            // The quality phrase is chosen from the raw openValue and its %1 gets the star count;
            // that phrase then fills %1 of the HeroRune1007 text.
            string quality = UI_Behaviour_Helper.GetHeroQualityLanguageById(openValue).Replace("%1", star.ToString());
            tips = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroRune1007", false, false).Replace("%1", quality);
        }

        ErrorDialog.ShowTips(tips);
    }
}
