/*
 * Shows a localized text label chosen by a feature value. The public _enum field picks a language
 * key, and whenever the base class asks for a language update, UpdateShowLanguage passes that key
 * to SetLanguageImage for the child text found in OnInitWindow. OnOpenWindow does nothing, so the
 * shown label depends only on _enum and the current language.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_FunctionOpen_Language : UI_Behaviour_Language
{
    /// <summary>
    /// Found in OnInitWindow under the child named text__word; it must exist before
    /// UpdateShowLanguage writes to it.
    /// </summary>
    Text text__words;

    /// <summary>
    /// Public, so each instance can carry its own value; it is the only input that decides which
    /// key is shown.
    /// </summary>
    public UI_FunctionOpenWord _enum;

    protected override void OnInitWindow()
    {
        text__words = transform.Find("text__word").GetComponent<Text>();

    }

    /// <summary>
    /// Empty on purpose of the code path: opening changes nothing, and the label is refreshed only
    /// through UpdateShowLanguage.
    /// </summary>
    protected override void OnOpenWindow(params object[] objects)
    {
    }




    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        string imageKey = string.Empty;
        // One key per feature value. Keys are not unique: Activity and BattleHall both map to
        // MainUI1003, so those two features show the same label.
        switch (_enum)
        {
            case UI_FunctionOpenWord.Activity:
                imageKey = "MainUI1003";
                break;
            case UI_FunctionOpenWord.Arena:
                imageKey = "CommonUI1001";
                break;
            case UI_FunctionOpenWord.ArmyBattle:
                // ArmyBattle uses a purely numeric key, while the other cases use keys with a
                // CommonUI, MainUI, FunctionName or similar prefix; the string is passed through
                // unchanged either way.
                imageKey = "105008";
                break;
            case UI_FunctionOpenWord.Bag:
                imageKey = "CommonUI1002";
                break;
            case UI_FunctionOpenWord.Bang:
                imageKey = "CommonUI1003";
                break;
            case UI_FunctionOpenWord.BattleHall:
                imageKey = "MainUI1003";
                break;
            case UI_FunctionOpenWord.CampBattle:
                imageKey = "BattleName5";
                break;
            case UI_FunctionOpenWord.Decompose:
                imageKey = "CommonUI1051";
                break;
            case UI_FunctionOpenWord.Equip:
                imageKey = "CommonUI1048";
                break;
            case UI_FunctionOpenWord.EquipForge:
                imageKey = "CommonUI1006";
                break;
            case UI_FunctionOpenWord.EquipInlay:
                imageKey = "CommonUI1007";
                break;
            case UI_FunctionOpenWord.EquipStrengthen:
                imageKey = "CommonUI1008";
                break;
            case UI_FunctionOpenWord.EquipSuccinct:
                imageKey = "HeroUI1032";
                break;
            case UI_FunctionOpenWord.Friend:
                imageKey = "MainUI1008";
                break;
            case UI_FunctionOpenWord.GemThomas:
                imageKey = "ArenaUI1001";
                break;
            case UI_FunctionOpenWord.Group:
                imageKey = "CommonUI1010";
                break;
            case UI_FunctionOpenWord.Guide:
                imageKey = "MainUI1012";
                break;
            case UI_FunctionOpenWord.HandBattle:
                imageKey = "FunctionName13";
                break;
            case UI_FunctionOpenWord.Hero:
                imageKey = "CommonUI1011";
                break;
            case UI_FunctionOpenWord.HeroRising:
                imageKey = "FunctionName14";
                break;
            case UI_FunctionOpenWord.HeroRune:
                imageKey = "FunctionName27";
                break;
            case UI_FunctionOpenWord.HeroSkill:
                imageKey = "FunctionName41";
                break;
            case UI_FunctionOpenWord.HeroUpgrade:
                imageKey = "FunctionName37";
                break;
            case UI_FunctionOpenWord.Ladder:
                imageKey = "CommonUI1014";
                break;
            case UI_FunctionOpenWord.Rank:
                imageKey = "FunctionName33";
                break;
            case UI_FunctionOpenWord.Recruit:
                imageKey = "CommonUI1015";
                break;
            case UI_FunctionOpenWord.SecretField:
                imageKey = "FunctionName40";
                break;
            case UI_FunctionOpenWord.Shop:
                imageKey = "MainUI1015";
                break;
            case UI_FunctionOpenWord.SpeedUp:
                imageKey = "FunctionName38";
                break;
            case UI_FunctionOpenWord.Story:
                imageKey = "CommonUI1016";
                break;
            case UI_FunctionOpenWord.StoryBox:
                imageKey = "CommonUI1017";
                break;
            case UI_FunctionOpenWord.StorySweep:
                imageKey = "FunctionName16";
                break;
            case UI_FunctionOpenWord.Task:
                imageKey = "MainUI1013";
                break;
            case UI_FunctionOpenWord.Team:
                imageKey = "MainUI1006";
                break;
            case UI_FunctionOpenWord.Teamposition:
                imageKey = "CommonUI1019";
                break;
            case UI_FunctionOpenWord.Trial:
                imageKey = "CommonUI1020";
                break;
            case UI_FunctionOpenWord.Vip:
                imageKey = "CommonUI1021";
                break;
            case UI_FunctionOpenWord.WelfareHall:
                imageKey = "CommonUI1022";
                break;
            case UI_FunctionOpenWord.WorldMap:
                imageKey = "FunctionName39";
                break;
        }
        // Any _enum value without a case reaches this call with imageKey still string.Empty. The
        // third argument false is passed for every case alike.
        SetLanguageImage(text__words, imageKey, false);
    }
}
