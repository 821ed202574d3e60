/*
 * Fills the equipment strengthen panel and sends single or tenfold strengthen requests. SetUiHero
 * must be called before opening, because the level checks read the current hero's level.
 * OnInitWindow caches widgets, registers the two button controllers and colour helpers, and wires
 * the toggles and buttons. OnOpenWindow shows the two property rows and the success rate. It then
 * shows either the max state with both buttons disabled, or the warning, the costs and the button
 * states. The two currency toggles change currencyType, which drives the success display, the
 * enable checks and the diamond flag of the outgoing request.
 */
using UnityEngine;
using UnityEngine.UI;
using UI_Enum;
/// <summary>
/// Ui_Hero_EquipInfo_Strengthen
/// </summary>
public class Ui_Hero_EquipInfo_Strengthen : UI_Behaviour_Language
{

    private Text text__property1;
    private Text text__iniproperty1;
    private Text text__succinctproperty1;

    private Text text__property2;
    private Text text__iniproperty2;
    private Text text__succinctproperty2;

    private Slider slider__successrate;
    private Text text__successrate;

    private Toggle toggle__diamond;
    private Text coin1_text__consumenum;

    private Toggle toggle__silver;
    private Text coin2_text__consumenum;

    private Text text__strengthlimit;
    private Button button__strengthen;
    private Button button__strengthententimes;

    private EquipInFo _equipInfo;
    private UI_Hero _uiHero;
    private Tool_UIButtonController _buttonController;
    private Tool_UIButtonController _buttonController2;
    private Controller_Hero_Strengthen controller;

    /// <summary>
    /// Must be called before OnOpenWindow opens an equipment that is not at max, since
    /// UpdateShowWarnningTips and ButtonConditionController dereference _uiHero.CurrentHero.
    /// </summary>
    public void SetUiHero(UI_Hero _uiHero)
    {
        this._uiHero = _uiHero;
    }

    /// <summary>
    /// Binds widgets by hierarchy path, so renaming a prefab child breaks the matching Find.
    /// </summary>
    protected override void OnInitWindow()
    {
        text__property1 = transform.Find("StrengthenEffect/Property1/text__property").GetComponent<Text>();
        text__iniproperty1 = transform.Find("StrengthenEffect/Property1/text__iniproperty1").GetComponent<Text>();
        text__succinctproperty1 = transform.Find("StrengthenEffect/Property1/text__succinctproperty1").GetComponent<Text>();

        text__property2 = transform.Find("StrengthenEffect/Property2/text__property").GetComponent<Text>();
        text__iniproperty2 = transform.Find("StrengthenEffect/Property2/text__iniproperty2").GetComponent<Text>();
        text__succinctproperty2 = transform.Find("StrengthenEffect/Property2/text__succinctproperty2").GetComponent<Text>();

        slider__successrate = transform.Find("SuccessRate/slider__successrate").GetComponent<Slider>();
        text__successrate = transform.Find("SuccessRate/slider__successrate/text__successrate").GetComponent<Text>();

        toggle__diamond = transform.Find("StrengthenConsume/toggle_group__coin/Coin1/toggle__diamond").GetComponent<Toggle>();
        coin1_text__consumenum = transform.Find("StrengthenConsume/toggle_group__coin/Coin1/toggle__diamond/text__consumenum").GetComponent<Text>();
        toggle__silver = transform.Find("StrengthenConsume/toggle_group__coin/Coin2/toggle__silver").GetComponent<Toggle>();
        coin2_text__consumenum = transform.Find("StrengthenConsume/toggle_group__coin/Coin2/toggle__silver/text__consumenum").GetComponent<Text>();

        button__strengthen = transform.Find("button__strengthen").GetComponent<Button>();
        button__strengthententimes = transform.Find("button__strengthententimes").GetComponent<Button>();

        text__strengthlimit = transform.Find("text__strengthlimit").GetComponent<Text>();

        toggle__diamond.onValueChanged.AddListener(OnDiamondToggleChanged);
        toggle__silver.onValueChanged.AddListener(OnSliverToggleChanged);

        //AddstrengthenEquipButtonController
        _buttonController = new Tool_UIButtonController();
        // Each button has its own controller, so the single and tenfold buttons can be enabled
        // separately.
        _buttonController.Register(button__strengthen);
        //AddstrengthenEquipXButtonController
        _buttonController2 = new Tool_UIButtonController();
        _buttonController2.Register(button__strengthententimes);


        //strengthenEquipCostloading
        glodToolTextColour.Register(coin1_text__consumenum);
        // The diamond cost label is coloured by glodToolTextColour and the silver cost label by
        // sliverToolTextColour.
        sliverToolTextColour.Register(coin2_text__consumenum);

        UGUI_EventListener.Get(button__strengthen.gameObject).onClick = Onclick;
        UGUI_EventListener.Get(button__strengthententimes.gameObject).onClick = Onclick;
        controller = ClientControllerCenter.Instance().ClientControllerHero.GetStrengthenController();
    }
    /// <summary>
    /// Starts as silver; only the toggle handlers change it, and it is not reset when the window
    /// reopens.
    /// </summary>
    int currencyType = (int)DataBaseSpace.CurrencyEnum.Sliver;

    ToolTextColour sliverToolTextColour = new ToolTextColour();
    ToolTextColour glodToolTextColour = new ToolTextColour();
    /// <summary>
    /// objects[0] is cast directly, so an argument of the wrong type throws instead of being
    /// ignored.
    /// </summary>
    protected override void OnOpenWindow(params object[] objects)
    {
        _equipInfo = (EquipInFo)objects[0];
        //showpropertychange 
        UpdateShowProperty(0, text__property1, text__iniproperty1, text__succinctproperty1);
        UpdateShowProperty(1, text__property2, text__iniproperty2, text__succinctproperty2);
        //sliderexp
        UpdateShowExpSlider();

        //maxlv||selectwastemore
        if (_equipInfo.NextID == -1 | _equipInfo.SuccessNeed.Count == 1)
        {
            // Used when there is no next equipment or SuccessNeed has a single entry. In that case
            // the cost paths below, which index entry 1, are never reached.
            UpdateShowMaxState();
        }
        else
        {
            // This branch loads the next equipment by NextID and reads SuccessNeed[1] and
            // StrengthenCost[1], so it relies on both lists having at least two entries.
            UpdateShowWarnningTips();
            UpdateShowStrengthCost();
            ButtonConditionController();
        }


    }

    /// <summary>
    /// The label comes from EquipStrengthenPropertyIDList. The values come from the first two
    /// outputs of GetEquipPropertyData; the third output is not shown.
    /// </summary>
    void UpdateShowProperty(int positionId, Text text_property, Text textIniproperty, Text textSuccinctproperty)
    {
        text_property.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(
                "Property" + _equipInfo.EquipStrengthenPropertyIDList[positionId], false, false
                );

        string iniPro;
        string addPro;
        string add;

        EquipInFo.GetEquipPropertyData(_equipInfo, positionId, out iniPro, out addPro, out add);

        textIniproperty.text = iniPro;
        textSuccinctproperty.text = addPro;
    }

    /// <summary>
    /// The diamond toggle means a 100% rate. Otherwise SuccessRate is scaled, so 75500 gives a
    /// slider value of 0.755 and, with integer division, the text "75%".
    /// </summary>
    void UpdateShowExpSlider()
    {
        if (toggle__diamond.isOn)
        {
            slider__successrate.value = 1;
            text__successrate.text = ("100%");
        }
        else
        {
            slider__successrate.value = _equipInfo.SuccessRate / 100000f;
            text__successrate.text = (_equipInfo.SuccessRate / 1000) + "%";
        }

    }
    /// <summary>
    /// Shows HeroEquip1006 and disables both buttons. The cost labels and toggles are not updated
    /// here.
    /// </summary>
    void UpdateShowMaxState()
    {
        text__strengthlimit.enabled = true;
        text__strengthlimit.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(
                "HeroEquip1006"
                ,false,false
                );

        _buttonController.SetDisable();
        _buttonController2.SetDisable();
    }

    /// <summary>
    /// Checks are made in order: reaching MaxLv shows HeroEquip1004 with the next equipment's
    /// quality in %1; otherwise a hero level below the equipment's HeroLevel shows HeroEquip1007;
    /// otherwise the line is hidden.
    /// </summary>
    void UpdateShowWarnningTips()
    {
        string tempLanguage = string.Empty;

        string quality = string.Empty;
        quality = SingletonGeneric<ResMan>.Instance.LoadCSV_EquipInfo(_equipInfo.NextID).Quality.ToString();

        if (_equipInfo.StrengthenLv == _equipInfo.MaxLv)
        {
            text__strengthlimit.enabled = true;
            tempLanguage = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1004",false,false);
            tempLanguage = tempLanguage.Replace("%1", quality);
            text__strengthlimit.text = tempLanguage;
        }

        else if (_uiHero.CurrentHero.HeroLv < _equipInfo.HeroLevel)
        {
            text__strengthlimit.enabled = true;
            tempLanguage =SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1007",false,false);

            text__strengthlimit.text = tempLanguage;
        }
        else
        {
            text__strengthlimit.enabled = false;
        }


    }


    void UpdateShowStrengthCost()//更新消耗
    {
        // The diamond toggle shows entry 1 of SuccessNeed and the silver toggle shows entry 1 of
        // StrengthenCost.
        this.coin1_text__consumenum.text = _equipInfo.SuccessNeed[1].ToString();
        this.coin2_text__consumenum.text = _equipInfo.StrengthenCost[1].ToString();

    }



    /// <summary>
    /// The first button sends one attempt and the second sends ten. Each click is ignored while its
    /// Button component is disabled.
    /// </summary>
    void Onclick(GameObject go)
    {

        if (go == button__strengthen.gameObject)
        {
            if (button__strengthen.enabled == false) { return; }
            SendStrengthenRequestToSever(1);
        }
        else if (go == button__strengthententimes.gameObject)
        {
            if (button__strengthententimes.enabled == false) { return; }
            SendStrengthenRequestToSever(10);
        }
    }

    /// <summary>
    /// Each button needs enough of the selected currency for its attempt count and must also pass
    /// the hero-level check. Because of that, the tenfold button can be disabled while the single
    /// button is enabled.
    /// </summary>
    void ButtonConditionController()
    {
        bool tempCondition1;
        bool tempCondition2;

        tempCondition1 = controller.JudgeStrengthenButton_IsCurrencyEnough(currencyType, _equipInfo, 1) && controller.JudgeCanStrengthen(_uiHero.CurrentHero.HeroLv, _equipInfo);
        tempCondition2 = controller.JudgeStrengthenButton_IsCurrencyEnough(currencyType, _equipInfo, 10) && controller.JudgeCanStrengthen(_uiHero.CurrentHero.HeroLv, _equipInfo);
        _buttonController.Set__IsEnable(tempCondition1);
        _buttonController2.Set__IsEnable(tempCondition2);


        // The costs are coloured against the owned diamond and silver totals only when SuccessNeed
        // has a second entry.
        if (_equipInfo.SuccessNeed.Count > 1)
        {
            glodToolTextColour.changedTextColor(_equipInfo.SuccessNeed[1], ClientDateBase.Instance().CurrencyData.Diamond);
            sliverToolTextColour.changedTextColor(_equipInfo.StrengthenCost[1], ClientDateBase.Instance().CurrencyData.Sliver);
        }

    }


    //toggle
    void OnDiamondToggleChanged(bool arg)
    {
        // The handler runs on every value change and does not read the new value. It sets the
        // currency to diamond, shows 100% and recomputes the buttons.
        AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
        currencyType = (int)DataBaseSpace.CurrencyEnum.Diamond;
        slider__successrate.value = 1;
        text__successrate.text = ("100%");
        ButtonConditionController();
    }

    void OnSliverToggleChanged(bool arg)
    {
        // The handler likewise ignores the value. It sets silver, shows SuccessRate scaled as in
        // UpdateShowExpSlider and recomputes the buttons.
        AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
        currencyType = (int)DataBaseSpace.CurrencyEnum.Sliver;
        slider__successrate.value = _equipInfo.SuccessRate / 100000f;
        text__successrate.text = (_equipInfo.SuccessRate / 1000) + "%";
        ButtonConditionController();
    }

    void SendStrengthenRequestToSever(int number)
    {
        var request = new Msg.CS_EquipUpgrade();
        // The server is told to use diamonds only when the diamond currency is selected; any other
        // currencyType sends false.
        request.diamond = currencyType == (int)DataBaseSpace.CurrencyEnum.Diamond;
        request.equipId = _equipInfo.EqpSeverID;
        request.num = number;
        request.heroId = _equipInfo.HeroID;
        // Sent under CS_EQUIP_STRENGTHEN with the equipment server ID, the hero ID and the attempt
        // count. The small loading indicator then shows.
        Session.Send(MsgCode.CS_EQUIP_STRENGTHEN, request);
        Session.ShowSmallLoading__WhenSendRequestToSever();

    }
    Text Text__Language_StrengthenEffect;
    Text Text__Language_SuccessRate;
    Text Text__Language_currentsuccessrate;
    Text Text__Language_StrengthenConsume;
    Text Text__Language_button__strengthen;
    Text Text__Language_button__strengthententimes;

    /// <summary>
    /// Caches the six static labels by path for UpdateShowLanguage.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        Text__Language_StrengthenEffect = transform.Find("StrengthenEffect/text__strengthenEffect").GetComponent<Text>();
        Text__Language_SuccessRate = transform.Find("SuccessRate/text__successRate").GetComponent<Text>();
        Text__Language_currentsuccessrate = transform.Find("SuccessRate/slider__successrate/text__successRate").GetComponent<Text>();
        Text__Language_StrengthenConsume = transform.Find("StrengthenConsume/text__strengthenConsume").GetComponent<Text>();
        Text__Language_button__strengthen = transform.Find("button__strengthen/text__strengthen").GetComponent<Text>();
        Text__Language_button__strengthententimes = transform.Find("button__strengthententimes/text__strengthententimes").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Each label is filled from its HeroUI key through SetLanguageImage.
        SetLanguageImage(Text__Language_StrengthenEffect, "HeroUI1037");
        SetLanguageImage(Text__Language_SuccessRate, "HeroUI1038");

        SetLanguageImage(Text__Language_currentsuccessrate, "HeroUI1039");
        SetLanguageImage(Text__Language_StrengthenConsume, "HeroUI1040");
        SetLanguageImage(Text__Language_button__strengthen, "HeroUI1030");
        SetLanguageImage(Text__Language_button__strengthententimes, "HeroUI1041");
    }
}
