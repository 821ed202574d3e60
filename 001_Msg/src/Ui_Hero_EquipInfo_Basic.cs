/*
 * Fills an equipment detail panel from one EquipInFo passed when the window opens. OnInitWindow
 * first looks up every child element by hierarchy path, and OnInitLanguageComponent looks up the
 * heading labels. OnOpenWindow then stores the info in _info and runs the update methods, which
 * all read that shared field. Those methods set the quality badge, icon and name, the two basic
 * properties, the combined power figure, the four succinct slots and the resonate level. Two
 * feature gates decide whether the succinct and gem blocks appear at all or show an unlock hint
 * instead.
 */
using _HotCode;
using System;
using System.Collections.Generic;
using System.Text;
using UI_Enum;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel behaviour built on UI_Behaviour_Language, so language labels are refreshed through the
/// base class's UpdateShowLanguage hook as well as on open.
/// </summary>
public class Ui_Hero_EquipInfo_Basic : UI_Behaviour_Language
{
    private Text text__equip_quality;

    private Image image__equip_icon;

    private Text text__equip_name;

    /// <summary>
    /// Every Image under FightingForce, including inactive ones, handed as one array to the shared
    /// power display helper.
    /// </summary>
    private Image[] image__powers;

    private Text image__property1;

    private Text text__iniproperty1;

    private Text image__property2;

    private Text text__iniproperty2;

    /// <summary>
    /// Container of the four succinct slots, shown only when the EquipSuccinct feature is open.
    /// </summary>
    private GameObject gameObject_totalPropertyOpend;

    private Text text__codition_open_succinct;

    /// <summary>
    /// Overlay drawn over slot 1 while it is locked. It carries a text__close_des child that holds
    /// the unlock hint.
    /// </summary>
    private GameObject gameObject__property1_closed;

    private GameObject gameObject__property2_closed;

    private GameObject gameObject__property3_closed;

    private GameObject gameObject__property4_closed;

    private Slider slider__property1;

    private Text text__property1;

    private Text image__propertyOne;

    private Slider slider__property2;

    private Text text__property2;

    private Text image__propertyTwo;

    private Slider slider__property3;

    private Text text__property3;

    private Text image__propertyThree;

    private Slider slider__property4;

    private Text text__property4;

    private Text image__propertyFour;

    private GameObject gameObject_totalGemOpened;

    private Text text__codition_open_gem;

    private Image image__gem1_icon;

    private Image image__gem1_propertyicon;

    private Image image__gem1_unlock;

    private Image image__gem1_lock;

    private Image image__gem2_icon;

    private Image image__gem2_propertyicon;

    private Image image__gem2_unlock;

    private Image image__gem2_lock;

    private Image image__gem3_icon;

    private Image image__gem3_propertyicon;

    private Image image__gem3_unlock;

    private Image image__gem3_lock;

    private Text text__level_resonate;

    /// <summary>
    /// The equipment being shown. It is set at the start of OnOpenWindow and read by every update
    /// method, so none of them may run before a window has been opened.
    /// </summary>
    private EquipInFo _info;

    #region Language 
    private Text image__language_TopTitle;
    private Text image__language_FightingForce;
    private Text image__language_BasicProperty;
    private Text image__language_SuccinctProperty;
    private Text image__language_GemInlay;
    #endregion
    /// <summary>
    /// Checks each of the four succinct slots in turn against its own activity enum value, locking
    /// or unlocking slot index 0 to 3 to match.
    /// </summary>
    private void InitSuccinctCondition()
    {
        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(Hero_EquipCanActivityEnum.SussinctNum1, this._info) == true)
        {
            SetWashOn(0);
        }
        else
        {
            SetWashOff(0);
        }

        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(Hero_EquipCanActivityEnum.SussinctNum2, this._info) == true)
        {
            SetWashOn(1);
        }
        else
        {
            SetWashOff(1);
        }

        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(Hero_EquipCanActivityEnum.SussinctNum3, this._info) == true)
        {
            SetWashOn(2);
        }
        else
        {
            SetWashOff(2);
        }

        if (FunctionOpenUtil.JudeUI_HeroFuctionPanelCanUse(Hero_EquipCanActivityEnum.SussinctNum4, this._info) == true)
        {
            SetWashOn(3);
        }
        else
        {
            SetWashOff(3);
        }
    }

    /// <summary>
    /// Unlocks a slot by hiding its closed overlay and hint text, which exposes the slider beneath.
    /// Indexes outside 0 to 3 fall to the default case and change nothing.
    /// </summary>
    private void SetWashOn(int positionId)
    {
        switch (positionId)
        {
            case 0:
                this.gameObject__property1_closed.SetActive(false);
                this.gameObject__property1_closed.transform.Find("text__close_des").gameObject.SetActive(false);
                break;
            case 1:
                this.gameObject__property2_closed.SetActive(false);
                this.gameObject__property2_closed.transform.Find("text__close_des").gameObject.SetActive(false);
                break;
            case 2:
                this.gameObject__property3_closed.SetActive(false);
                this.gameObject__property3_closed.transform.Find("text__close_des").gameObject.SetActive(false);
                break;
            case 3:
                this.gameObject__property4_closed.SetActive(false);
                this.gameObject__property4_closed.transform.Find("text__close_des").gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Locks a slot by showing its overlay and writing the HeroEquip1001 language text with %1
    /// replaced. When NextID is not -1, %1 becomes the slot's 1-based number, so index 2 gives "3".
    /// When NextID is -1, it is replaced with an empty string.
    /// </summary>
    private void SetWashOff(int positionId)
    {
        string condition = string.Empty;

        if (this._info.NextID != -1)
        {
            string[] orders = "1|2|3|4".Split('|');
            condition = orders[positionId];
        }

        switch (positionId)
        {
            case 0:
                this.gameObject__property1_closed.SetActive(true);
                this.gameObject__property1_closed.transform.Find("text__close_des").gameObject.SetActive(true);
                this.gameObject__property1_closed.transform.Find("text__close_des").GetComponent<Text>().text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1001").Replace("%1", condition);
                break;
            case 1:
                this.gameObject__property2_closed.SetActive(true);
                this.gameObject__property2_closed.transform.Find("text__close_des").gameObject.SetActive(true);
                this.gameObject__property2_closed.transform.Find("text__close_des").GetComponent<Text>().text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1001").Replace("%1", condition);
                break;
            case 2:
                this.gameObject__property3_closed.SetActive(true);
                this.gameObject__property3_closed.transform.Find("text__close_des").gameObject.SetActive(true);
                this.gameObject__property3_closed.transform.Find("text__close_des").GetComponent<Text>().text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1001").Replace("%1", condition);
                break;
            case 3:
                this.gameObject__property4_closed.SetActive(true);
                this.gameObject__property4_closed.transform.Find("text__close_des").gameObject.SetActive(true);
                this.gameObject__property4_closed.transform.Find("text__close_des").GetComponent<Text>().text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1001").Replace("%1", condition);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Fills one unlocked slot from a wash entry. An entry whose PropertyId is 0 is skipped, so
    /// that slot keeps whatever it showed before. The maximum value comes from the equipment's
    /// succinct library for that property.
    /// </summary>
    private void SetWashShow(int positionId, EquipWash wash)
    {
        if (wash.PropertyId != 0)
        {
            // Looked up once here and shared by all four cases, so SetPerWashShow does not query
            // it again.
            int maxValue = SingletonGeneric<ResMan>.Instance.GetSuccinctMaxValueByProperyId(this._info.SuccinctLibrary, wash.PropertyId);

            switch (positionId)
            {
                case 0:
                    SetPerWashShow(this.slider__property1, this.image__propertyOne, this.text__property1, wash, maxValue);
                    break;
                case 1:
                    SetPerWashShow(this.slider__property2, this.image__propertyTwo, this.text__property2, wash, maxValue);
                    break;
                case 2:
                    SetPerWashShow(this.slider__property3, this.image__propertyThree, this.text__property3, wash, maxValue);
                    break;
                case 3:
                    SetPerWashShow(this.slider__property4, this.image__propertyFour, this.text__property4, wash, maxValue);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Sets the slider to the wash value as a fraction of LibraryPercentMax, labels it with the
    /// "Property"+id language string, and scales the fraction by maxValue for the number shown.
    /// </summary>
    private void SetPerWashShow(Slider _slider, Text _type, Text _value, EquipWash wash, int maxValue)
    {
        _slider.value = (float)wash.PropertyValue / this._info.LibraryPercentMax;
        _type.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Property" + wash.PropertyId);

        // Property ids 8 and above, except 22, are shown as percentages with one decimal place.
        // All other ids are shown as whole numbers.
        if (wash.PropertyId >= 8 && wash.PropertyId != 22)
        {
            // Example: PropertyValue 500, LibraryPercentMax 1000 and maxValue 2400 give 0.5 × 2400
            // = 1200, truncated to int, then divided by 1000, which displays "1.2%".
            _value.text = (((int)(((float)wash.PropertyValue / this._info.LibraryPercentMax) * maxValue)) / 1000f).ToString("f1")+"%";
        }
        else
        {
            // Same scaling without the percent step. The example above would display "1200". The
            // int cast truncates rather than rounds.
            _value.text = ((int)(((float)wash.PropertyValue / this._info.LibraryPercentMax) * maxValue)).ToString();
        }
    }

    /// <summary>
    /// Resolves all element references once by path. A renamed or missing child in the prefab makes
    /// Find return null, and the following GetComponent call then fails.
    /// </summary>
    protected override void OnInitWindow()
    {
        this.text__equip_quality = base.transform.Find("image__equip_quality/text__equip_quality").GetComponent<Text>();
        this.image__equip_icon = base.transform.Find("IconMask/image__equip_icon").GetComponent<Image>();
        this.text__equip_name = base.transform.Find("text__equip_name").GetComponent<Text>();
        // Passing true includes disabled children, so the digit array has a fixed size no matter
        // which digits were last shown.
        this.image__powers = base.transform.Find("FightingForce").GetComponentsInChildren<Image>(true);
        this.image__property1 = base.transform.Find("BasicProperty/Property1/text__property").GetComponent<Text>();
        this.text__iniproperty1 = base.transform.Find("BasicProperty/Property1/text__iniproperty1").GetComponent<Text>();
        this.image__property2 = base.transform.Find("BasicProperty/Property2/text__property").GetComponent<Text>();
        this.text__iniproperty2 = base.transform.Find("BasicProperty/Property2/text__iniproperty2").GetComponent<Text>();


        this.text__codition_open_succinct = base.transform.Find("SuccinctProperty/text__codition_open").GetComponent<Text>();
        this.gameObject_totalPropertyOpend = base.transform.Find("SuccinctProperty/Succinct").gameObject;
        this.gameObject__property1_closed = base.transform.Find("SuccinctProperty/Succinct/slider__property1_closed").gameObject;
        this.gameObject__property2_closed = base.transform.Find("SuccinctProperty/Succinct/slider__property2_closed").gameObject;
        this.gameObject__property3_closed = base.transform.Find("SuccinctProperty/Succinct/slider__property3_closed").gameObject;
        this.gameObject__property4_closed = base.transform.Find("SuccinctProperty/Succinct/slider__property4_closed").gameObject;
        this.slider__property1 = base.transform.Find("SuccinctProperty/Succinct/slider__property1").GetComponent<Slider>();
        // The value text and the property name text are children of each slider, so they are found
        // relative to the slider rather than from the panel root.
        this.text__property1 = this.slider__property1.transform.Find("text__property1").GetComponent<Text>();
        this.image__propertyOne = this.slider__property1.transform.Find("text__property").GetComponent<Text>();
        this.slider__property2 = base.transform.Find("SuccinctProperty/Succinct/slider__property2").GetComponent<Slider>();
        this.text__property2 = this.slider__property2.transform.Find("text__property2").GetComponent<Text>();
        this.image__propertyTwo = this.slider__property2.transform.Find("text__property").GetComponent<Text>();
        this.slider__property3 = base.transform.Find("SuccinctProperty/Succinct/slider__property3").GetComponent<Slider>();
        this.text__property3 = this.slider__property3.transform.Find("text__property3").GetComponent<Text>();
        this.image__propertyThree = this.slider__property3.transform.Find("text__property").GetComponent<Text>();
        this.slider__property4 = base.transform.Find("SuccinctProperty/Succinct/slider__property4").GetComponent<Slider>();
        this.text__property4 = this.slider__property4.transform.Find("text__property4").GetComponent<Text>();
        this.image__propertyFour = this.slider__property4.transform.Find("text__property").GetComponent<Text>();


        this.text__codition_open_gem = base.transform.Find("GemInlay/text__codition_open").GetComponent<Text>();
        this.gameObject_totalGemOpened = base.transform.Find("GemInlay/Inlay/").gameObject;
        this.image__gem1_icon = base.transform.Find("GemInlay/Inlay/Gem1/IconMask/image__gem1_icon").GetComponent<Image>();
        this.image__gem1_propertyicon = base.transform.Find("GemInlay/Inlay/Gem1/IconMask/image__gem1_propertyicon").GetComponent<Image>();
        this.image__gem1_unlock = base.transform.Find("GemInlay/Inlay/Gem1/IconMask/image__gem1_unlock").GetComponent<Image>();
        this.image__gem1_lock = base.transform.Find("GemInlay/Inlay/Gem1/IconMask/image__gem1_lock").GetComponent<Image>();
        // Each gem node reuses the image__gem1_* child names, so only the Gem2 or Gem3 segment of
        // the path tells the slots apart.
        this.image__gem2_icon = base.transform.Find("GemInlay/Inlay/Gem2/IconMask/image__gem1_icon").GetComponent<Image>();
        this.image__gem2_propertyicon = base.transform.Find("GemInlay/Inlay/Gem2/IconMask/image__gem1_propertyicon").GetComponent<Image>();
        this.image__gem2_unlock = base.transform.Find("GemInlay/Inlay/Gem2/IconMask/image__gem1_unlock").GetComponent<Image>();
        this.image__gem2_lock = base.transform.Find("GemInlay/Inlay/Gem2/IconMask/image__gem1_lock").GetComponent<Image>();
        this.image__gem3_icon = base.transform.Find("GemInlay/Inlay/Gem3/IconMask/image__gem1_icon").GetComponent<Image>();
        this.image__gem3_propertyicon = base.transform.Find("GemInlay/Inlay/Gem3/IconMask/image__gem1_propertyicon").GetComponent<Image>();
        this.image__gem3_unlock = base.transform.Find("GemInlay/Inlay/Gem3/IconMask/image__gem1_unlock").GetComponent<Image>();
        this.image__gem3_lock = base.transform.Find("GemInlay/Inlay/Gem3/IconMask/image__gem1_lock").GetComponent<Image>();
        this.text__level_resonate = base.transform.Find("button__resonate/text__level_resonate").GetComponent<Text>();
    }

    /// <summary>
    /// objects[0] must be an EquipInFo; any other type throws on the cast. _info is assigned before
    /// any update call because each of them reads it.
    /// </summary>
    protected override void OnOpenWindow(params object[] objects)
    {
        EquipInFo info = (EquipInFo)objects[0];

        this._info = info;

        UpdateOpenConditionState();
        UpdateShow__EquipQuality();

        // Sets the locked or unlocked state of the slots before UpdateShow__Succinct writes values
        // into the unlocked sliders.
        InitSuccinctCondition();
        UpdateShow__EquipInfo();
        UpdateShow__EquipProperty();
        UpdateShow__FightPower();
        UpdateShow__Succinct();
        UpdateShow__ForgeLV();
    }

    /// <summary>
    /// A Quality of 0 hides the badge entirely by clearing its text and disabling the parent Image.
    /// Any other value shows as "+N", so 3 becomes "+3".
    /// </summary>
    private void UpdateShow__EquipQuality()
    {
        if (this._info.Quality == 0)
        {
            this.text__equip_quality.text = string.Empty;
            this.text__equip_quality.transform.parent.GetComponent<Image>().enabled = false;
        }
        else
        {
            this.text__equip_quality.text = "+" + this._info.Quality;
            this.text__equip_quality.transform.parent.GetComponent<Image>().enabled = true;
        }
    }

    /// <summary>
    /// Loads the icon from Icon/EquipIcon/ plus the EquipIcon name.
    /// </summary>
    private void UpdateShow__EquipInfo()
    {
        Sprite icon_S = SingletonGeneric<ResMan>.Instance.LoadSprite("Icon/EquipIcon/" + this._info.EquipIcon);
        this.image__equip_icon.sprite = icon_S;

        StringBuilder lv = new StringBuilder();

        // The level suffix is added only when StrengthenLv is above 0. A level of 5 shows "Name
        // Lv.5", while 0 leaves just the name.
        lv = this._info.StrengthenLv > 0 ? lv.Append(" Lv.").Append(this._info.StrengthenLv) : lv;
        this.text__equip_name.text = this._info.EquipName + lv;

    }

    /// <summary>
    /// Shows the first two entries of the property map. The heading of each comes from the
    /// "Property"+key language string, and the value text is the type output of
    /// GetEquipPropertyData. The value and addValue outputs are read but not displayed here.
    /// </summary>
    private void UpdateShow__EquipProperty()
    {
        string type;
        string value;
        string addValue;
        EquipInFo.GetEquipPropertyData(this._info, 0, out type, out value, out addValue);
        this.image__property1.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Property" + this._info.EquipPropertyMap[0].Key);
        this.text__iniproperty1.text = type;

        EquipInFo.GetEquipPropertyData(this._info, 1, out type, out value, out addValue);
        this.image__property2.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Property" + this._info.EquipPropertyMap[1].Key);
        this.text__iniproperty2.text = type;
    }

    /// <summary>
    /// Power shown is the sum of the base equipment power and the succinct power, both computed by
    /// calculateEquipPower.
    /// </summary>
    private void UpdateShow__FightPower()
    {
        UI_Behaviour_Helper.UpdatePowerShow(this.image__powers, this._info.EquipData.calculateEquipPower() + this._info.SuccinctData.calculateEquipPower());
    }

    /// <summary>
    /// Each wash entry's Washid is used as the slot index 0 to 3, so list order does not matter. An
    /// entry with an id outside that range is ignored by SetWashShow's switch.
    /// </summary>
    private void UpdateShow__Succinct()
    {
        for (int i = 0; i < this._info.EqpWashList.Count; i++)
        {
            SetWashShow(this._info.EqpWashList[i].Washid, this._info.EqpWashList[i]);
        }
    }
    
    /// <summary>
    /// Resonate level is the lowest Quality across all the hero's equipment, looked up by HeroID.
    /// Qualities 3, 5, 2 and 4 sort to 2, 3, 4, 5 and show "Lv.2".
    /// </summary>
    private void UpdateShow__ForgeLV()
    {
        C_HeroInFo heroInfo = null;
        ClientDateBase.Instance().HeroData.ALLHeroInfoDictionary.TryGetValue(this._info.HeroID, out heroInfo);
        // If any piece has a Quality of 0 or below, no level is shown and the text is cleared.
        if (heroInfo.EquipInfoList.Exists(x => x.Quality <= 0))
        {
            this.text__level_resonate.text = string.Empty;
            return;
        }

        List<int> qualityLvs = new List<int>();
        for (int i = 0; i < heroInfo.EquipInfoList.Count; i++)
        {
            qualityLvs.Add(heroInfo.EquipInfoList[i].Quality);
        }
        qualityLvs.Sort();

        this.text__level_resonate.text = "Lv."+qualityLvs[0];
    }

    /// <summary>
    /// Plays the UI_effect_009 effect attached to the equipment icon, offset 2.5 units downward. It
    /// is public so other code can trigger it.
    /// </summary>
    public void ShowUiEffect()
    {
        ClientSystem.Instance.GetSystem<System_UIEffect>().ShowUiEffect("UI_effect_009", new Vector3(0, -2.5f, 0), this.image__equip_icon.gameObject);
    }

    /// <summary>
    /// Handles the two feature gates, succinct and gem inlay, the same way. When a feature is open,
    /// its block is shown and its hint text is disabled. When it is closed, the block is hidden and
    /// the hint shows the language text with %1 replaced by the Openvalue from that feature's open
    /// entry.
    /// </summary>
    private void UpdateOpenConditionState()
    {
        bool succinct = FunctionOpenUtil.CheckFunctionCanOpen("EquipSuccinct");
        this.gameObject_totalPropertyOpend.SetActive(succinct);
        this.text__codition_open_succinct.enabled = !succinct;
        if (!succinct)
        {
            int succinctOpenId = FunctionOpenUtil.GetFunctionOpenIdByUiName("EquipSuccinct");
            // HeroEquip1010 is the hint template for succinct. The gem block below uses
            // HeroEquip1011 in the same way.
            this.text__codition_open_succinct.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1010").Replace("%1", SingletonGeneric<ResMan>.Instance.LoadCSV_UiFuctionOpenInFo(succinctOpenId).Openvalue.ToString());
        }

        bool gem = FunctionOpenUtil.CheckFunctionCanOpen("EquipInlay");
        this.gameObject_totalGemOpened.SetActive(gem);
        this.text__codition_open_gem.enabled = !gem;
        if (!gem)
        {
            int gemOpenId = FunctionOpenUtil.GetFunctionOpenIdByUiName("EquipInlay");
            this.text__codition_open_gem.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroEquip1011").Replace("%1", SingletonGeneric<ResMan>.Instance.LoadCSV_UiFuctionOpenInFo(gemOpenId).Openvalue.ToString());
        }
    }

    /// <summary>
    /// Calls the base method first, then collects the heading labels. The title is searched under
    /// the parent's Title node, so this panel must sit beneath a parent that has Title/text__title.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        this.image__language_TopTitle = transform.parent.transform.Find("Title/text__title").GetComponent<Text>();
        this.image__language_FightingForce = base.transform.Find("text__fightingForce").GetComponent<Text>();
        this.image__language_BasicProperty = base.transform.Find("BasicProperty/text__basicProperty").GetComponent<Text>();
        this.image__language_SuccinctProperty = base.transform.Find("SuccinctProperty/text__succinctProperty").GetComponent<Text>();
        this.image__language_GemInlay = base.transform.Find("GemInlay/text__gemInlay").GetComponent<Text>();
    }

    /// <summary>
    /// Assigns a language key to each heading found in OnInitLanguageComponent, after the base
    /// class has refreshed its own labels.
    /// </summary>
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        this.SetLanguageImage(image__language_TopTitle, "HeroUI1052");
        this.SetLanguageImage(image__language_FightingForce, "CommonUI1027");
        this.SetLanguageImage(image__language_BasicProperty, "HeroUI1014");
        this.SetLanguageImage(image__language_SuccinctProperty, "HeroUI1036");
        this.SetLanguageImage(image__language_GemInlay, "HeroUI1035");
    }
    
}
