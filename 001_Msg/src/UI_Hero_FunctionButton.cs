/*
 * Row of hero function buttons (rising star, upgrade, rune, decompose) on the hero screen.
 * OnInitWindow finds each button and prompt dot by child path and routes every click through one
 * handler to the owning UI_Hero. On open, each button is shown only for an owned hero whose
 * function is unlocked, and the red prompt dots are refreshed. SetUiHero must be called before any
 * click or UpdatePromoteState, because both dereference _uihero.
 */
using UnityEngine;
using UnityEngine.UI;
using Msg;

public class UI_Hero_FunctionButton : UI_Behaviour_Language
{
    private Button button_risingstar, button__upgrade, button__rune, button__decompose;
    private GameObject go_risingpromote, go_upgradepromote, go_runepromote, go_none;
    UI_Hero _uihero;
    public void SetUiHero(UI_Hero _uiHero)
    {
        _uihero = _uiHero;
    }

    protected override void OnInitWindow()
    {
        isAutoEnable = false;
        button__upgrade = this.transform.Find("button__upgrade").GetComponent<Button>();
        button_risingstar = this.transform.Find("button_risingstar").GetComponent<Button>();
        button__rune = this.transform.Find("button__rune").GetComponent<Button>();
        button__decompose = this.transform.Find("button__decompose").GetComponent<Button>();

        go_risingpromote = this.transform.Find("button_risingstar/image__promptpoint").gameObject;
        go_upgradepromote = this.transform.Find("button__upgrade/image__promptpoint").gameObject;
        go_runepromote = this.transform.Find("button__rune/image__promptpoint").gameObject;
        go_none = this.transform.Find("Hero_none").gameObject;
        // All four buttons share OnCLick, which tells them apart by comparing the clicked
        // GameObject.
        UGUI_EventListener.Get(this.button_risingstar.gameObject).onClick = OnCLick;
        UGUI_EventListener.Get(this.button__upgrade.gameObject).onClick = OnCLick;
        UGUI_EventListener.Get(this.button__rune.gameObject).onClick = OnCLick;
        UGUI_EventListener.Get(this.button__decompose.gameObject).onClick = OnCLick;
    }

    /// <summary>
    /// Forwards the click to the matching UI_Hero action. A click from any other object does
    /// nothing.
    /// </summary>
    private void OnCLick(GameObject go)
    {
        if (go == button_risingstar.gameObject)
        {
            _uihero.TryOpenRisingStar();
        }
        else if (go == button__upgrade.gameObject)
        {
            _uihero.TryOpenUpgrade();
        }
        else if (go == button__rune.gameObject)
        {
            _uihero.TryOpenRune();
        }
        else if (go == button__decompose.gameObject)
        {
            _uihero.TryDecompose();
        }
    }


    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // objects[0] must be a C_HeroInFo. For an unowned hero, the Hero_none placeholder is shown
        // and every function button is hidden.
        C_HeroInFo targetHeroInfo = (C_HeroInFo)objects[0];
        go_none.SetActive(!targetHeroInfo.IsOwned);
        // Each button needs the hero to be owned and its own function key ("HeroUpgrade",
        // "HeroRaise", "Rune", "Decompose") to pass CheckFunctionCanOpen.
        button__upgrade.gameObject.SetActive(targetHeroInfo.IsOwned && FunctionOpenUtil.CheckFunctionCanOpen("HeroUpgrade", false));
        button_risingstar.gameObject.SetActive(targetHeroInfo.IsOwned && FunctionOpenUtil.CheckFunctionCanOpen("HeroRaise", false));
        button__rune.gameObject.SetActive(targetHeroInfo.IsOwned && FunctionOpenUtil.CheckFunctionCanOpen("Rune", false));

        button__decompose.gameObject.SetActive(targetHeroInfo.IsOwned && FunctionOpenUtil.CheckFunctionCanOpen("Decompose", false));
        // Prompt dots are judged from _uihero.CurrentHero, not from the hero passed in objects.
        UpdatePromoteState();
    }

    #region Language Coding
    /// <summary>
    /// Only three labels are localised here; the decompose button has no text field in this class.
    /// </summary>
    Text text__risingstar, text__upgrade, text__rune;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text__risingstar = button_risingstar.transform.Find("text__risingstar").GetComponent<Text>();
        text__upgrade = button__upgrade.transform.Find("text__upgrade").GetComponent<Text>();
        text__rune = button__rune.transform.Find("text__rune").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__risingstar, "CommonUI1012");
        SetLanguageImage(text__upgrade, "CommonUI1047");
        SetLanguageImage(text__rune, "CommonUI1013");
    }
    #endregion
    /// <summary>
    /// Shows each red dot when its hero controller reports a possible promotion for the current
    /// hero. Decompose has no dot.
    /// </summary>
    public void UpdatePromoteState()
    {
        bool isCanRisingPromote = ClientControllerCenter.Instance().ClientControllerHero.GetRisingCanUpgradeController().JudgeCanPromote(_uihero.CurrentHero);
        go_risingpromote.SetActive(isCanRisingPromote);
        bool isCanUPgradePromote = ClientControllerCenter.Instance().ClientControllerHero.GetUpgradeController().JudgeCanPromote(_uihero.CurrentHero);
        go_upgradepromote.SetActive(isCanUPgradePromote);
        bool iscanRunePromote = ClientControllerCenter.Instance().ClientControllerHero.CanRunePromote(_uihero.CurrentHero);
        go_runepromote.SetActive(iscanRunePromote);
    }
}
