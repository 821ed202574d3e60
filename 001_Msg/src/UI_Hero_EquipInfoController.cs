/*
 * Drives a hero equipment detail window: a basic info view that is always shown, plus strengthen,
 * forge and succinct sub-panels that the player picks with three toggles. Opening the window with
 * an EquipInFo stores it and refreshes the basic view and the last chosen sub-panel. It also hides
 * toggles for functions that are not open yet, and shows a prompt point on each toggle whose hero
 * controller reports a possible upgrade. Server replies for the registered equipment codes
 * re-render the affected sub-panel, the basic view and the hero views. SetUiHero must supply a
 * hero before a reply arrives or close is clicked, because those paths use _uiHero directly.
 */
using Msg;
using UnityEngine;
using UnityEngine.UI;

public class UI_Hero_EquipInfoController : UI_Behaviour_Language
{
    private Ui_Hero_EquipInfo_Basic _uiHeroEquipInfoBasic;
    private Ui_Hero_EquipInfo_Forge _uiHeroEquipInfoForge;
    private Ui_Hero_EquipInfo_Succinct _uiHeroEquipInfoSuccinct;
    private Ui_Hero_EquipInfo_Strengthen _uiHeroEquipInfoStrengthen;

    private Toggle toggle__strengthen;
    private Toggle toggle__forge;
    private Toggle toggle__succinct;

    private GameObject gameObject_strengthen;
    private GameObject gameObject_forge;
    private GameObject gameObject_succinct;

    private Button button__close;

    private UI_Hero _uiHero;
    private EquipInFo _equipInfo;

    private UIClient__Tool_ToggleController strengthenClientToolToggleController;
    private UIClient__Tool_ToggleController forgeClientToolToggleController;
    private UIClient__Tool_ToggleController succinctClientToolToggleController;

    private GameObject gameObject_image__strengthen__promptpoint;
    private GameObject gameObject_image__forge__promptpoint;
    private GameObject gameObject_image__succinct__promptpoint;

    /// <summary>
    /// Calls InitWindow first so the child lookups exist before the strengthen sub-panel gets the
    /// hero. A null hero skips that hand-off and makes UpdatePromote return early.
    /// </summary>
    public void SetUiHero(UI_Hero _uiHero)
    {
        this._uiHero = _uiHero;
        InitWindow();
        if (this._uiHero != null)
        {
            _uiHeroEquipInfoStrengthen.SetUiHero(this._uiHero);
        }
    }

    protected override void OnInitWindow()
    {
        base.OnInitWindow();

        // The paths are relative to this window's transform. If a child is missing, Find returns
        // null and the GetComponent call throws.
        _uiHeroEquipInfoBasic = transform.Find("EquipInfo").GetComponent<Ui_Hero_EquipInfo_Basic>();
        _uiHeroEquipInfoSuccinct = transform.Find("EquipSuccinct").GetComponent<Ui_Hero_EquipInfo_Succinct>();
        _uiHeroEquipInfoForge = transform.Find("EquipForge").GetComponent<Ui_Hero_EquipInfo_Forge>();
        _uiHeroEquipInfoStrengthen = transform.Find("EquipStrengthen").GetComponent<Ui_Hero_EquipInfo_Strengthen>();

        toggle__strengthen = transform.Find("toggle_group/toggle__strengthen").GetComponent<Toggle>();
        toggle__forge = transform.Find("toggle_group/toggle__forge").GetComponent<Toggle>();
        toggle__succinct = transform.Find("toggle_group/toggle__succinct").GetComponent<Toggle>();

        toggle__strengthen.onValueChanged.AddListener(OnStrengthenValueChanged);
        toggle__forge.onValueChanged.AddListener(OnForgeValueChanged);
        toggle__succinct.onValueChanged.AddListener(OnSuccinctValueChanged);

        gameObject_image__strengthen__promptpoint = toggle__strengthen.transform.Find("image__promptpoint").gameObject;
        gameObject_image__forge__promptpoint = toggle__forge.transform.Find("image__promptpoint").gameObject;
        gameObject_image__succinct__promptpoint = toggle__succinct.transform.Find("image__promptpoint").gameObject;

        // These are the same children as the sub-panel components above. The toggle handlers show
        // and hide them through these object references.
        gameObject_strengthen = transform.Find("EquipStrengthen").gameObject;
        gameObject_forge = transform.Find("EquipForge").gameObject;
        gameObject_succinct = transform.Find("EquipSuccinct").gameObject;

        button__close = transform.Find("button__close").GetComponent<Button>();
        // Plain assignment replaces any handler already stored in onClick rather than adding
        // another one.
        UGUI_EventListener.Get(button__close.gameObject).onClick = Onclick;

        InItSeverCallBack();
    }

    private void InItSeverCallBack()
    {
        // Five codes are registered. MsgCallBack has specific branches only for strengthen, forge
        // and wash, so the two gem codes run just the shared refresh and play the default
        // strengthen sound.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_EQUIP_STRENGTHEN, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_EQUIP_FORGE, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_EQUIP_WASH, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_GEM_HERO_UPGRADE, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_GEM_INLAY, this);
    }

    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
        // Setting isOn raises onValueChanged only for toggles whose value actually changes. The
        // sub-panel handlers therefore run only for the toggles that switch.
        ResetToggle();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // The caller must pass at least one argument. A first argument that is not an EquipInFo
        // leaves the earlier equipment and panels untouched.
        EquipInFo _equipInFo = objects[0] as EquipInFo;
        if (_equipInFo == null)
        {
            return;
        }
        _equipInfo = _equipInFo;
        // Default reuses the stored sub-panel choice, so reopening for another item keeps the
        // panel the player was last on.
        UpdateEquipInfoByPanel(UI_Enum.Hero_EquipInfoPanleEnum.Default);
        UpdateOpenConditionState();
        UpdatePromote();
    }

    private void ResetToggle()
    {
        // This field is null until OnInitWindow has run, so the guard stops an enable that happens
        // before initialisation from touching the toggles.
        if (toggle__strengthen == null)
        {
            return;
        }

        toggle__strengthen.isOn = true;
        toggle__forge.isOn = false;
        toggle__succinct.isOn = false;
    }

    /// <summary>
    /// Holds the last sub-panel other than Default that was requested. It persists across openings
    /// and drives RefreshCurrentPanel.
    /// </summary>
    private UI_Enum.Hero_EquipInfoPanleEnum HeroEquipInfoPanleEnum;

    private void UpdateEquipInfoByPanel(UI_Enum.Hero_EquipInfoPanleEnum type)
    {
        if (_equipInfo == null)
        {
            Logger.LogError("Equip Info Is Null");
            return;
        }

        // Default is never stored. It only means "render whatever was chosen last".
        if (type != UI_Enum.Hero_EquipInfoPanleEnum.Default)
        {
            HeroEquipInfoPanleEnum = type;
        }

        // The basic view is reopened on every call. Inlay, like any value with no case, opens no
        // sub-panel.
        _uiHeroEquipInfoBasic.OpenWindow(_equipInfo);
        switch (HeroEquipInfoPanleEnum)
        {
            case UI_Enum.Hero_EquipInfoPanleEnum.Strengthen:
                _uiHeroEquipInfoStrengthen.OpenWindow(_equipInfo);
                break;
            case UI_Enum.Hero_EquipInfoPanleEnum.Forge:
                _uiHeroEquipInfoForge.OpenWindow(_equipInfo);
                break;
            case UI_Enum.Hero_EquipInfoPanleEnum.Succinct:
                _uiHeroEquipInfoSuccinct.OpenWindow(_equipInfo);
                break;
            case UI_Enum.Hero_EquipInfoPanleEnum.Inlay:
                break;
        }
    }

    private void Onclick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            // Resetting the toggles after the close tween starts means the next opening begins on
            // the strengthen tab.
            _uiHero.DoTween_EquipInfoPanel_Close();
            ResetToggle();

        }
    }

    private void ToggleOnClickBaseMethod(UI_Enum.Hero_EquipInfoPanleEnum type)
    {
        // Callers only reach this on a toggle's true transition, so one click plays one sound even
        // though the previous toggle also fires with false.
        AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
        UpdateEquipInfoByPanel(type);
    }

    private void OnStrengthenValueChanged(bool arg0)
    {
        // The object is hidden on false as well. Only the true branch reopens the panel with the
        // current equipment.
        gameObject_strengthen.SetActive(arg0);
        if (arg0)
        {
            ToggleOnClickBaseMethod(UI_Enum.Hero_EquipInfoPanleEnum.Strengthen);
        }
    }

    private void OnForgeValueChanged(bool arg0)
    {
        gameObject_forge.SetActive(arg0);
        if (arg0)
        {
            ToggleOnClickBaseMethod(UI_Enum.Hero_EquipInfoPanleEnum.Forge);
        }
    }

    private void OnSuccinctValueChanged(bool arg0)
    {
        gameObject_succinct.SetActive(arg0);
        if (arg0)
        {
            ToggleOnClickBaseMethod(UI_Enum.Hero_EquipInfoPanleEnum.Succinct);
        }
    }

    private void UpdateOpenConditionState()
    {
        // Hiding a toggle's object does not change its isOn, so an already selected forge or
        // succinct panel stays shown.
        var forgecanopen = FunctionOpenUtil.CheckFunctionCanOpen("EquipForge", false);
        toggle__forge.gameObject.SetActive(forgecanopen);

        var succinctcanopen = FunctionOpenUtil.CheckFunctionCanOpen("EquipSuccinct", false);
        toggle__succinct.gameObject.SetActive(succinctcanopen);
    }

    private void UpdatePromote()
    {
        if (_uiHero == null)
        {
            return;
        }
        // Each check uses the stored _equipInfo, so OnOpenWindow sets it before calling here.
        var strengcanPromote = ClientControllerCenter.Instance().ClientControllerHero.GetStrengthenController().JudgeEquipCanStrength(_uiHero.CurrentHero, _equipInfo);
        var forgeCanPromote = ClientControllerCenter.Instance().ClientControllerHero.GetForgeController().JudgeEquipCanForge(_equipInfo);
        var succinctCanPromote = ClientControllerCenter.Instance().ClientControllerHero.GetSunccinctController().JudgeEquipCanSunccinct(_equipInfo);

        var gemCanPromote = ClientControllerCenter.Instance().ClientControllerHero.GetInalyController().JudgeHaveGemCanPromote(_equipInfo);

        // Each marker follows its own check. No marker is driven by the gem result.
        gameObject_image__strengthen__promptpoint.SetActive(strengcanPromote);
        gameObject_image__forge__promptpoint.SetActive(forgeCanPromote);
        gameObject_image__succinct__promptpoint.SetActive(succinctCanPromote);

    }

    /// <summary>
    /// Passes the stored choice, which is never Default, so the sub-panel currently on screen is
    /// re-rendered along with the basic view and the markers.
    /// </summary>
    public void RefreshCurrentPanel()
    {
        UpdateEquipInfoByPanel(HeroEquipInfoPanleEnum);
        UpdatePromote();
    }

    /// <summary>
    /// Routes each registered reply by its code. showEffect is always true, and music starts at the
    /// strengthen sound, so an unmatched code still plays it.
    /// </summary>
    public override void MsgCallBack(Packet pack)
    {
        var messageId = pack.Code;

        var showEffect = true;
        var music = MusicEnum.EquipStrenth;

        if (messageId == MsgCode.SC_EQUIP_STRENGTHEN)
        {
            _uiHeroEquipInfoStrengthen.OpenWindow(_equipInfo);
            music = MusicEnum.EquipStrenth;
        }
        else if (messageId == MsgCode.SC_EQUIP_FORGE)
        {
            // Forge passes an extra argument of 1 to its panel and also reopens the hero's
            // equipment list.
            _uiHeroEquipInfoForge.OpenWindow(_equipInfo,1);
            _uiHero.UiHeroHeroEquip.OpenWindow();
            music = MusicEnum.EquipForg;
        }
        else if (messageId == MsgCode.SC_EQUIP_WASH)
        {
            var msg = pack.ReadProtobuf<SC_EquipWash>();
            // Writes the returned wash data into the stored equipment object, so the succinct and
            // basic views below render the updated values.
            _equipInfo.FliterWashInfo(msg.wash);
            _uiHeroEquipInfoSuccinct.OpenWindow(_equipInfo);
            music = MusicEnum.EquipSucc;
        }

        // This tail runs for every registered code: sound, basic view with effect, hero info, item
        // prompt states, then this window's markers.
        AudioManager.Instance.Play__Sound(music, true);
        _uiHeroEquipInfoBasic.OpenWindow(_equipInfo);
        if (showEffect)
            _uiHeroEquipInfoBasic.ShowUiEffect();
        _uiHero.UiHeroHeroInfo.OpenWindow(_uiHero.CurrentHero);
        _uiHero.UiHeroHeroEquip.UpdateItemPromoteState();
        UpdatePromote();
    }

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        // The initial on/off state given to each tool controller matches ResetToggle's default,
        // with strengthen on.
        strengthenClientToolToggleController = toggle__strengthen.GetComponent<UIClient__Tool_ToggleController>();
        forgeClientToolToggleController = toggle__forge.GetComponent<UIClient__Tool_ToggleController>();
        succinctClientToolToggleController = toggle__succinct.GetComponent<UIClient__Tool_ToggleController>();
        strengthenClientToolToggleController.OnValueChanged(true);
        forgeClientToolToggleController.OnValueChanged(false);
        succinctClientToolToggleController.OnValueChanged(false);
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Runs when the language changes. It refreshes each toggle's images from the given
        // language keys.
        strengthenClientToolToggleController.SetLanguageToggleImage__UpdateShow("HeroUI1030", "HeroUI1030", false);
        forgeClientToolToggleController.SetLanguageToggleImage__UpdateShow("HeroUI1031", "HeroUI1031", false);
        succinctClientToolToggleController.SetLanguageToggleImage__UpdateShow("HeroUI1032", "HeroUI1032", false);
    }

}
