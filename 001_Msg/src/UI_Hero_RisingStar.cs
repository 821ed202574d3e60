/*
 * Rising-star window for the current hero of a UI_Hero, which must be set through SetUiHero before
 * it opens. OnOpenWindow shows either the normal sub-panel or the maximum-star sub-panel,
 * depending on whether the hero has a rising-star item list. The upgrade button sends a request
 * for the current hero id and shows a loading indicator. Close and confirm both close the window
 * through the hero UI.
 */
using UnityEngine.UI;
using Msg;
using UnityEngine;

public class UI_Hero_RisingStar : UI_Behaviour_Language
{
    private Button button__close;
    private Button button__confirm;
    private Button button__upgrade;
    private UI_Hero_RisingStar_Basic script_HeroRisingStarBasic;
    private UI_Hero_RisingStar_Max script_HeroRisingStarMax;
    private UI_Hero _uiHero;
    private Text text__title;
    /// <summary>
    /// Tracks the upgrade button once it is registered in OnInitWindow; SetButtonState turns it on
    /// or off through this controller.
    /// </summary>
    Tool_UIButtonController toolUiButtonController = new Tool_UIButtonController();
    public void SetUiHero(UI_Hero _uiHero)
    {
        this._uiHero = _uiHero;
    }

    protected override void UI_Start()
    {
        // The window starts hidden and is shown when it is opened.
        CacheGameObject.SetActive(false);
    }

    protected override void OnInitWindow()
    {
        button__close = transform.Find("button__close").GetComponent<Button>();
        button__confirm = transform.Find("RisingStarMax/button__confirm").GetComponent<Button>();
        button__upgrade = transform.Find("RisingStarInfo/button__upgrade").GetComponent<Button>();
        toolUiButtonController.Register(button__upgrade);
        script_HeroRisingStarBasic = transform.Find("RisingStarInfo").GetComponent<UI_Hero_RisingStar_Basic>();
        script_HeroRisingStarMax = transform.Find("RisingStarMax").GetComponent<UI_Hero_RisingStar_Max>();
        // All three buttons share one handler, which tells them apart by GameObject.
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__confirm.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__upgrade.gameObject).onClick = OnClick;
    }

    void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            _uiHero.DoTween_SetRisingStarOff();
        }
        else if (go == button__upgrade.gameObject)
        {
            // A click on a disabled upgrade button sends nothing.
            if (!button__upgrade.enabled)
            {
                return;
            }
            int a = 1282;
            CS_HeroQuality b = new CS_HeroQuality();
            b.heroId = _uiHero.CurrentHero.Id;
            // The request code is cast to short for Session.Send, and the message carries only the
            // current hero id.
            Session.Send((short)a, b);
            Session.ShowSmallLoading__WhenSendRequestToSever();
        }
        else if (go == button__confirm.gameObject)
        {
            _uiHero.DoTween_SetRisingStarOff();
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        C_HeroInFo heroInFo = _uiHero.CurrentHero;
        // Only one of the two sub-panels stays active: the other is deactivated before the chosen
        // one opens with the hero data.
        if (heroInFo.RisingStarItemList == null)//满星的升星界面
        {
            script_HeroRisingStarBasic.gameObject.SetActive(false);
            script_HeroRisingStarMax.OpenWindow(heroInFo);
            return;
        }
        script_HeroRisingStarMax.gameObject.SetActive(false);
        script_HeroRisingStarBasic.OpenWindow(heroInFo);
    }

    public void SetButtonState(bool arg)
    {
        toolUiButtonController.Set__IsEnable(arg);
    }


    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // text__title is found in OnInitLanguageComponent, which must run before this call.
        SetLanguageImage(text__title, "HeroUI1051");
    }

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        text__title = transform.Find("Title/text__title").GetComponent<Text>();
    }
}
