/*
 * Plays the hero reveal after a hero is made from pieces, then returns the player to the screen
 * the reveal came from. OnOpenWindow expects an origin value and a hero ID, closes that origin
 * screen and hides the main UI, then starts the hero model on the effect canvas. The stars and the
 * confirm button appear only when the animation callback runs, and that callback also asks the
 * guide system to go on. Confirm reopens the origin screen, closes this window and releases the
 * effect.
 */
using System;
using Client;
using UnityEngine;
using UnityEngine.UI;


public class UI_Bag_HeroComPound : UI_Behaviour_Language,IGuideIsUiReady {
    private Button button__confirm;
    private Image[] imageStars;
    GameObject gameObject_star;
    private GridLayoutGroup _gridLayout;
    private Text text__buttonConfirm;
    private HeroCompoundOrginEnum heroCompoundOrgin = HeroCompoundOrginEnum.None;

    #region Overrides

    /// <summary>
    /// Tells the guide it is ready only when this window is active and the effect canvas camera is
    /// on.
    /// </summary>
    bool IGuideIsUiReady.IsGuideSystemReady(string name) {
        return CacheGameObject.activeSelf && (UIManager.Instance.GetUiEffectcanvas(typeof(UI_Bag_HeroComPound).Name).worldCamera.enabled);
    }
    public override UICanvasType GetCanvasType() {
        return UICanvasType.EffectCanvas;
    }
    protected override void UI_Awake() {
        base.UI_Awake();
        // Registered under the class name at awake and removed under the same name on destroy.
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Bag_HeroComPound).Name, this);
    }
    protected override void UI_OnDestroy() {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Bag_HeroComPound).Name);
    }
    protected override void OnInitWindow() {
        button__confirm = transform.Find("button__confirm").GetComponent<Button>();
        gameObject_star = transform.Find("HeroShow/Stars").gameObject;
        imageStars = transform.Find("HeroShow/Stars").GetComponentsInChildren<Image>(true);
        _gridLayout = gameObject_star.GetComponent<GridLayoutGroup>();
        UGUI_EventListener.Get(button__confirm.gameObject).onClick = OnClick;

    }
    protected override void OnOpenWindow(params object[] objects) {
        // objects[0] is the origin and objects[1] the hero ID; either cast throws on a wrong type.
        heroCompoundOrgin = (HeroCompoundOrginEnum) objects[0];
        int heroID = (int) objects[1];
        if (heroCompoundOrgin == HeroCompoundOrginEnum.UI_bag) {
            UIManager.Instance.CloseUi<UI_Bag>(true, true);
        }
        else if (heroCompoundOrgin == HeroCompoundOrginEnum.UIStory) {
            UIManager.Instance.CloseUi<UI_Story>(false, true);
        }

        Logic_Main.Ui_main.SetUIMainState(false);
        CacheGameObject.SetActive(true);
        // Confirm stays hidden until the animation callback, so it can't be pressed during the
        // reveal.
        button__confirm.gameObject.SetActive(false);

        var currentHeroInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(heroID);
        var gameObject = UIManager.Instance.GetUiEffectcanvas(typeof(UI_Bag_HeroComPound).Name).worldCamera.gameObject;
        Action playAnimFinishCB = () => {
                                      gameObject_star.SetActive(true);
                                      UI_Behaviour_Helper.UpdateStarShowWithAnimation(currentHeroInfo.HeroStar, imageStars, currentHeroInfo.HeroColor, _gridLayout);
                                      button__confirm.gameObject.SetActive(true);
                                      RequestGuideSystem();
                                  };
        ClientSystem.Instance.GetSystem<System_UIEffect>().AddHeroPrefab_HeroRecuit(heroID, gameObject, playAnimFinishCB);
        AudioManager.Instance.Play__Sound(MusicEnum.HeroRecuit);
        Logic_Main.Ui_main.ActiveUi_Dicrect(this, null);
    }
    #endregion
    void OnClick(GameObject go) {
        if (go == button__confirm.gameObject) {
            if (heroCompoundOrgin == HeroCompoundOrginEnum.UI_bag) {
                UIManager.Instance.OpenUi<UI_Bag>(UI_Enum.UIBagTypeEnum.HeroPieces, 0f);
            }
            else if (heroCompoundOrgin == HeroCompoundOrginEnum.UIStory) {
                UIManager.Instance.OpenUi<UI_Story>();
            }

            gameObject_star.SetActive(false);
            // After a guide reward the main UI is not reactivated when this window closes.
            var canActiviUIMain = heroCompoundOrgin != HeroCompoundOrginEnum.GuideReward;
            UIManager.Instance.CloseUi<UI_Bag_HeroComPound>(canActiviUIMain,true);
            // Releases the effect started by AddHeroPrefab_HeroRecuit in OnOpenWindow.
            ClientSystem.Instance.GetSystem<System_UIEffect>().Release();
        }
    }
    #region 多语言支持
    protected override void OnInitLanguageComponent() {
        base.OnInitLanguageComponent();
        text__buttonConfirm = button__confirm.transform.Find("text__confirm").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage() {
        base.UpdateShowLanguage();
        SetLanguageImage(text__buttonConfirm, "CommonUI1025");
    }
    #endregion
}
