/*
 * Drives a pop-up settings window whose four tab toggles each show one panel: player info, hero
 * icon change, GM tools and FAQ. OnInitWindow looks up every child widget by hierarchy path and
 * wires them. Button clicks go through OnButtonClick, tab toggles through
 * BaseOnToggleValueChanged, and completion of the music, sound and other-roles tweens writes the
 * matching game setting. OnOpenWindow forces the player-info tab, and after the open tween
 * InitAnimationState makes the switch buttons match the stored settings. The hero tab caches the
 * owned heroes of the player's camp with the current hero first, and saving a choice sends a
 * figure change. Rename and random-name replies arrive through MsgCallBack, and every label's text
 * is reapplied in UpdateShowLanguage.
 */
using DG.Tweening;
using Msg;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Implements IGuideIsUiReady so the guide system can ask whether this window is ready; UI_Awake
/// registers it under its type name and UI_OnDestroy removes it.
/// </summary>
public class UI_Setting : UI_Behaviour_Language, IGuideIsUiReady
{
    Toggle toggle__playerinfo, toggle__changeIcon, toggle__gm, toggle__faq;
    ToggleGroup m_toggleGroup_changeImage;
    ScrollRect scrollRect;
    /// <summary>
    /// Each array holds the DOTweenAnimation components of one switch button in component order;
    /// the first one's completion writes the setting off and the second one's writes it on, so each
    /// button needs at least two.
    /// </summary>
    DOTweenAnimation[] BGMusicDAs, SoundDAs, OtherPlayerDAs;
    Button button__music, button__sound, button__otherroles;
    public Image image__role_icon_changeImage;
    Button button__changeimage, button__close;
    Text text__hero_name, text__hero_des;
    Image image__role_icon_RoleInfo;
    Slider slider__hero_exp;
    Text text__role_name, text__gang_name, text__role_level;
    Button button__changename_RoleInfo;
    Text Text_Music;
    Text Text_Sound;
    Text text_id;
    Text Text_OtherRoles;
    Button button__changeNamePanelchangeName, button__cancel, button__changeNamePanelClose;
    InputField input__name;
    Text text__coinconsume_num;
    Text Text_ConsumeWords;
    GameObject gameObject_coinConsume;
    Button button__language;
    C_HeroInFo _currentCHeroInfo;
    UI_HeroSetting_IconController[] uiHeroSettingIconControllers;
    UI_HeroSetting_GM script__UiHeroSettingGm;
    UI_HeroSetting_Language script__HeroSettingLanguage;
    /// <summary>
    /// Scratch list of owned hero ids, refilled only when FliterHeroList rebuilds its cache.
    /// </summary>
    List<Int32> tempHeroIdList = new List<int>();
    /// <summary>
    /// Cached heroes shown on the icon tab, filtered to the player's camp; FliterHeroList moves the
    /// current hero to index 0.
    /// </summary>
    List<C_HeroInFo> needShowHeroInfoList = new List<C_HeroInFo>();
    /// <summary>
    /// Starts at -1, which no list count can equal, so the first FliterHeroList call always builds
    /// the cache.
    /// </summary>
    Int32 lastTotalHaveHeroNum = -1;
    /// <summary>
    /// Static, so it is shared by all instances; set true only when the name input ends editing
    /// with text, and cleared on init and on disable.
    /// </summary>
    public static Boolean IsDoneChangeNameGuideSystem = false;
    /// <summary>
    /// Guards InitAnimationState so its simulated clicks happen once per instance; running them
    /// again would repeat each change.
    /// </summary>
    Boolean _isInitAnimation = false;
    GameObject go_RoleInfo, go_changeIcon, go_ChangeName, go_Gm, go_Faq;
    /// <summary>
    /// Holds the last value passed to BaseOnToggleValueChanged; a tab's refresh callback runs only
    /// when an "on" follows an "off", so two "on" notifications in a row refresh once.
    /// </summary>
    Boolean _isToggleRepeat = false;
    Text image__Titleword;
    Text text__language;
    UIClient__Tool_ToggleController personalInfo_Controller, changeimage_Controller, gmTool_Controller, FAQ_Controller;
    Text image__ChangedName_top;
    Text image__GameSetting;
    Text image__Music_on;
    Text image__Music_off;
    Text image__Sound_on;
    Text image__Sound_off;
    Text image__showothers_on;
    Text image__showothers_off;
    Text image__save;
    Text image__confirm;
    Text image__changenametitile;
    Text image__changenameButton;
    Text image__cancel;
    Text image__Language;
    Text text__Faq;
    Text text__Severice;
    Boolean IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        // The guide name is ignored; the window counts as ready whenever its object is active.
        return CacheGameObject.activeSelf;
    }
    public override UIOpenWayTypeEnum GetUiType()
    {
        return UIOpenWayTypeEnum.Pop;
    }
    protected override void OnInitWindow()
    {
        isAutoEnable = false;
        toggle__changeIcon = transform.Find("toggle_group/toggle__equipmaterial").GetComponent<Toggle>();
        toggle__playerinfo = transform.Find("toggle_group/toggle__generalitem").GetComponent<Toggle>();
        toggle__gm = transform.Find("toggle_group/toggle__gm").GetComponent<Toggle>();
        toggle__faq = transform.Find("toggle_group/toggle__faq").GetComponent<Toggle>();
        scrollRect = transform.Find("ChangeImage/ScrollRect").GetComponent<ScrollRect>();
        m_toggleGroup_changeImage = transform.Find("ChangeImage/ScrollRect/Heros").GetComponent<ToggleGroup>();
        button__changeimage = transform.Find("ChangeImage/button__changename").GetComponent<Button>();
        button__close = transform.Find("button__close").GetComponent<Button>();
        image__role_icon_changeImage = transform.Find("ChangeImage/IconMask/image__role_icon").GetComponent<Image>();
        text__hero_name = transform.Find("ChangeImage/text__hero_name").GetComponent<Text>();
        text__hero_des = transform.Find("ChangeImage/text__hero_des").GetComponent<Text>();
        text__role_name = transform.Find("RoleInfo/text__role_name").GetComponent<Text>();
        text__gang_name = transform.Find("RoleInfo/text__gang_name").GetComponent<Text>();
        text__role_level = transform.Find("RoleInfo/text__role_level").GetComponent<Text>();
        button__changename_RoleInfo = transform.Find("RoleInfo/button__changename").GetComponent<Button>();
        image__role_icon_RoleInfo = transform.Find("RoleInfo/IconMask/image__role_icon").GetComponent<Image>();
        slider__hero_exp = transform.Find("RoleInfo/slider_hero_exp").GetComponent<Slider>();
        Text_Music = transform.Find("RoleInfo/GameSetting/Text_Music").GetComponent<Text>();
        text_id = transform.Find("RoleInfo/text__role_id").GetComponent<Text>();
        Text_OtherRoles = transform.Find("RoleInfo/GameSetting/Text_OtherRoles").GetComponent<Text>();
        Text_Sound = transform.Find("RoleInfo/GameSetting/Text_Sound").GetComponent<Text>();
        button__changeNamePanelchangeName = transform.Find("ChangeName/ButtonGroup/button__changename").GetComponent<Button>();
        button__cancel = transform.Find("ChangeName/ButtonGroup/button__cancel").GetComponent<Button>();
        button__changeNamePanelClose = transform.Find("ChangeName/button__close").GetComponent<Button>();
        input__name = transform.Find("ChangeName/input__name").GetComponent<InputField>();
        text__coinconsume_num = transform.Find("ChangeName/CoinConsume/text_coinconsume_num").GetComponent<Text>();
        Text_ConsumeWords = transform.Find("ChangeName/CoinConsume/Text_ConsumeWords").GetComponent<Text>();
        gameObject_coinConsume = transform.Find("ChangeName/CoinConsume").gameObject;
        button__language = transform.Find("RoleInfo/GameSetting/button__language").GetComponent<Button>();
        // Both arrays come from the same button object, and the order of GetComponents decides
        // which tween means off (index 0) and which means on (index 1).
        BGMusicDAs = transform.Find("RoleInfo/GameSetting/Music/button__music").GetComponents<DOTweenAnimation>();
        BGMusicDAs[0].onComplete.AddListener(OnMusicButtonoff);
        BGMusicDAs[1].onComplete.AddListener(OnMusicButtonOn);
        SoundDAs = transform.Find("RoleInfo/GameSetting/Sound/button__sound").GetComponents<DOTweenAnimation>();
        SoundDAs[0].onComplete.AddListener(OnSoundOff);
        SoundDAs[1].onComplete.AddListener(OnSoundOn);
        OtherPlayerDAs = transform.Find("RoleInfo/GameSetting/OtherRoles/button__otherroles").GetComponents<DOTweenAnimation>();
        OtherPlayerDAs[0].onComplete.AddListener(ShowOffFixedCamera);
        OtherPlayerDAs[1].onComplete.AddListener(ShowOnFixedCamera);
        button__music = transform.Find("RoleInfo/GameSetting/Music/button__music").GetComponent<Button>();
        button__sound = transform.Find("RoleInfo/GameSetting/Sound/button__sound").GetComponent<Button>();
        button__otherroles = transform.Find("RoleInfo/GameSetting/OtherRoles/button__otherroles").GetComponent<Button>();
        go_ChangeName = transform.Find("ChangeName").gameObject;
        go_RoleInfo = transform.Find("RoleInfo").gameObject;
        go_changeIcon = transform.Find("ChangeImage").gameObject;
        go_Gm = transform.Find("GM").gameObject;
        go_Faq = transform.Find("Faq").gameObject;
        script__UiHeroSettingGm = transform.Find("GM").GetComponent<UI_HeroSetting_GM>();
        script__HeroSettingLanguage = transform.Find("Language").GetComponent<UI_HeroSetting_Language>();
        // Every plain button shares one handler, and OnButtonClick tells them apart by comparing
        // game objects.
        UGUI_EventListener.Get(button__changeimage.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__changename_RoleInfo.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__changeNamePanelchangeName.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__cancel.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__changeNamePanelClose.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__language.gameObject).onClick = OnButtonClick;
        toggle__changeIcon.onValueChanged.AddListener(OnchangeIconToggleValueChanged);
        toggle__playerinfo.onValueChanged.AddListener(OnplayerinfoToggleValueChanged);
        toggle__gm.onValueChanged.AddListener(OnGmToggleValueChanged);
        toggle__faq.onValueChanged.AddListener(OnFaqToggleValueChanged);
        // Registers two message codes so MsgCallBack receives their packets; MsgCallBack only acts
        // on SC_RENAME and SC_RANDOM_NAME.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack((Int16)(-258), this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack((Int16)(-337), this);
        // Must run here because OnOpenWindow uses personalInfo_Controller and UpdateShowLanguage
        // uses the labels, all of which this call looks up.
        InitlanguageComponetRegister();
        IsDoneChangeNameGuideSystem = false;
        // onEndEdit fires whenever editing ends, not only on submit; empty text shows a tip, and
        // any other text marks the rename guide step done and asks the guide manager to recheck.
        input__name.onEndEdit.AddListener((arg0) =>
        {
            if (string.IsNullOrEmpty(arg0))
            {
                ErrorDialog.ShowTips_Language("TaskGuide1003");
            }
            else
            {
                IsDoneChangeNameGuideSystem = true;
                SingletonGeneric<GuideMan>.Instance.UpdateUiNeedCheckState(true);
                RequestGuideSystem(null);
            }
        });
        // Takes the icon controllers already under Heros, including inactive ones, and gives each
        // a reference to this window; CreatHeroImagesController later adds more as needed.
        uiHeroSettingIconControllers = transform.Find("ChangeImage/ScrollRect/Heros").GetComponentsInChildren<UI_HeroSetting_IconController>(true);
        for (int i = 0; i < uiHeroSettingIconControllers.Length; i++)
        {
            uiHeroSettingIconControllers[i].Set__UIHeroSetting(this);
        }
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        // Click sounds stay muted while the tabs are forced into place and are only turned back on
        // in the callback after the open tween.
        canPlaySound = false;
        personalInfo_Controller.OnValueChanged(true);
        go_ChangeName.SetActive(false);
        // Every opening resets to the player-info tab with the other three tabs off, whatever tab
        // was left selected last time.
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__playerinfo, true);
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__changeIcon, false);
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__gm, false);
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__faq, false);
        // Setting the switch buttons from stored settings and the guide request wait until the
        // window has finished its open tween.
        Logic_Main.Ui_main.ActiveUI_AfterTween(this, () =>
        {
            InitAnimationState();
            RequestGuideSystem(null);
            canPlaySound = true;
        });
    }
    protected override void UI_Awake()
    {
        base.UI_Awake();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Setting).Name, this);
    }
    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Setting).Name);
    }
    protected override void UI_OnDisable()
    {
        base.UI_OnDisable();
        // Clearing the static flag here means a later opening starts with the rename guide step
        // not done.
        IsDoneChangeNameGuideSystem = false;
    }
    void InitAnimationState()
    {
        if (_isInitAnimation)
        {
            return;
        }
        _isInitAnimation = true;
        // A click is simulated only for settings stored as false, so the buttons' starting state
        // must be the on state for the display to match.
        if (!DataBaseSpace.GameSetting.IsPlay__MusicBg)
            button__music.onClick.Invoke();
        if (!DataBaseSpace.GameSetting.IsPlay__GameSound)
            button__sound.onClick.Invoke();
        if (!DataBaseSpace.GameSetting.IsFixedCamera)
            button__otherroles.onClick.Invoke();
    }
    void UpdateShowRoleInfo()
    {
        // The icon comes from the hero table row for the player's current hero id, so a hero
        // change shows here on the next refresh.
        image__role_icon_RoleInfo.sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Hero(SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(ClientDateBase.Instance().PlayerInfoData.Heroid).HeroIcon);
        text__role_name.text = ClientDateBase.Instance().PlayerInfoData.PlayerName;
        // The cast makes the division floating point; for example Exp 150 against a level
        // requirement of 600 gives a slider value of 0.25.
        slider__hero_exp.value = (Single)ClientDateBase.Instance().PlayerInfoData.Exp / SingletonGeneric<ResMan>.Instance.LoadCSV_RoleExp(ClientDateBase.Instance().PlayerInfoData.Lv);
        // An empty legion name falls back to the localized no-legion text; a null name is not
        // equal to string.Empty and is used as is, and string.Replace with null simply removes the
        // "%1" placeholder.
        String faction = ClientDateBase.Instance().PlayerInfoData.LegionName != string.Empty ? ClientDateBase.Instance().PlayerInfoData.LegionName :
             SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Setting1007");
        text__gang_name.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Setting1001").Replace("%1", faction);
        // Builds text such as "Lv.12" from the player's level.
        text__role_level.text = new StringBuilder("Lv.").Append(ClientDateBase.Instance().PlayerInfoData.Lv.ToString()).ToString();
        text_id.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Setting1010").Replace("%1", ClientDateBase.Instance().PlayerInfoData.PlayerID.ToString());
    }
    void UpdateShowChangeImage(bool justSelect)
    {
        // Passing true only refreshes the name and description of the chosen hero; false also
        // resets the large icon to the player's current hero and rebuilds the hero list.
        if (_currentCHeroInfo != null)
        {
            text__hero_name.text = _currentCHeroInfo.Name;
            text__hero_des.text = _currentCHeroInfo.Des;
        }
        if (justSelect)
        {
            return;
        }
        image__role_icon_changeImage.sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Hero(SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(ClientDateBase.Instance().PlayerInfoData.Heroid).HeroIcon);
        CreatHeroImagesController();
    }
    void UpdateShowChangeNamePopPanel()
    {
        // A player still using the localized default name gets an empty field instead of that
        // default.
        String tmp = ClientDateBase.Instance().PlayerInfoData.PlayerName == SingletonGeneric<ResMan>.Instance.LoadCSV_Language("PlayerName1") ?
            String.Empty : ClientDateBase.Instance().PlayerInfoData.PlayerName;
        input__name.text = tmp;
        // The rename cost shown is always the fixed value 500.
        text__coinconsume_num.text = 500.ToString();
    }
    void UpdateShowGm()
    {
        script__UiHeroSettingGm.OpenWindow();
    }
    void UpdateShowFaq()
    {
    }
    //Display hero icons that the player has.
    void CreatHeroImagesController()
    {
        // Controllers beyond the number of heroes are opened with no hero info, and missing ones
        // are created; with 5 controllers and 3 heroes, indices 3 and 4 get no info, and with 3
        // controllers and 5 heroes, 2 new ones are added.
        FliterHeroList();
        int tempHaveIconLength = needShowHeroInfoList.Count;
        for (int i = tempHaveIconLength; i < uiHeroSettingIconControllers.Length; i++)
        {
            uiHeroSettingIconControllers[i].OpenWindow();
        }
        for (int i = uiHeroSettingIconControllers.Length; i < tempHaveIconLength; i++)
        {
            LoadExtraHeroItemController();
        }
        scrollRect.verticalNormalizedPosition = 1;
        // The array is queried again so newly created controllers are included before heroes are
        // assigned by index.
        uiHeroSettingIconControllers = transform.Find("ChangeImage/ScrollRect/Heros").GetComponentsInChildren<UI_HeroSetting_IconController>(true);
        for (int i = 0; i < tempHaveIconLength; i++)
        {
            uiHeroSettingIconControllers[i].OpenWindow(needShowHeroInfoList[i]);
        }
        // The selection is reset to the player's current hero, which FliterHeroList has put at
        // index 0, so the first toggle matches it.
        _currentCHeroInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(ClientDateBase.Instance().PlayerInfoData.Heroid);
        // The sound is muted only while the first toggle is switched on programmatically, then
        // turned back on for real clicks.
        uiHeroSettingIconControllers[0].canPlaySound = false;
        UI_Behaviour_Helper.SetToggleOnValueChanged(uiHeroSettingIconControllers[0].m_toggle, true);
        uiHeroSettingIconControllers[0].canPlaySound = true;
    }
    void LoadExtraHeroItemController()
    {
        // Creates a new toggle prefab under the hero toggle group, starts it off, joins it to the
        // group and gives it the window reference like the controllers found at init.
        UI_HeroSetting_IconController tempController = SingletonGeneric<ResMan>.Instance.AddUI<UI_HeroSetting_IconController>
            ("widget_UI_Setting_HeroToggle", m_toggleGroup_changeImage.transform, false);
        Toggle tempToggle = tempController.GetComponent<Toggle>();
        tempToggle.isOn = false;
        tempToggle.group = m_toggleGroup_changeImage;
        tempController.Set__UIHeroSetting(this);
    }

    void FliterHeroList()
    {
        //如果有新增英雄,才會去更新一次那些需要更新的
        if (lastTotalHaveHeroNum != ClientDateBase.Instance().HeroData.HasOwnedHeroInfoList.Count)
        {
            // The rebuild depends only on the owned-hero count, so a change that keeps the count,
            // or a change of the player's Camp, leaves the cached list unchanged.
            tempHeroIdList.Clear();
            needShowHeroInfoList.Clear();
            lastTotalHaveHeroNum = ClientDateBase.Instance().HeroData.HasOwnedHeroInfoList.Count;
            for (int i = 0; i < lastTotalHaveHeroNum; i++)
            {
                tempHeroIdList.Add(ClientDateBase.Instance().HeroData.HasOwnedHeroInfoList[i].Id);
            }
            for (int i = 0; i < tempHeroIdList.Count; i++)
            {
                C_HeroInFo tempInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(tempHeroIdList[i]);
                // Only heroes whose table Camp equals the player's camp are listed.
                if (tempInfo.Camp == ClientDateBase.Instance().PlayerInfoData.Camp)
                {
                    needShowHeroInfoList.Add(tempInfo);
                }
            }
        }
        //找出當前主角信息後,將其置頂
        for (int i = 0; i < needShowHeroInfoList.Count; i++)
        {
            // This is a swap, not a shift; with [A, B, C] and current hero C it becomes [C, B, A].
            // Because the cache persists, the swaps carry over between calls, and if the current
            // hero is absent the order stays as it is.
            if (needShowHeroInfoList[i].Id == ClientDateBase.Instance().PlayerInfoData.Heroid)
            {
                C_HeroInFo tempInfo = needShowHeroInfoList[0];
                needShowHeroInfoList[0] = needShowHeroInfoList[i];
                needShowHeroInfoList[i] = tempInfo;
                break;
            }
        }
    }
    void BaseOnToggleValueChanged(Boolean arg0, GameObject go, Action callback)
    {
        // The refresh callback runs only on a switch-on that does not follow another switch-on,
        // and the click sound plays only when canPlaySound is set.
        if (arg0 && !_isToggleRepeat)
        {
            if (canPlaySound)
            {
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
            }
            if (callback != null)
            {
                callback();
            }
        }
        // Leaving the icon tab clears every hero toggle; allowSwitchOff is raised around the call
        // and then restored, so the group again keeps one hero selected while in use.
        if (!arg0 && go == go_changeIcon)
        {
            m_toggleGroup_changeImage.allowSwitchOff = true;
            m_toggleGroup_changeImage.SetAllTogglesOff();
            m_toggleGroup_changeImage.allowSwitchOff = false;
        }
        _isToggleRepeat = arg0;
        // The panel's visibility always follows the toggle, even when the callback was skipped.
        go.SetActive(arg0);
    }
    void OnplayerinfoToggleValueChanged(bool arg0)
    {
        BaseOnToggleValueChanged(arg0, go_RoleInfo, UpdateShowRoleInfo);
    }
    void OnchangeIconToggleValueChanged(bool arg0)
    {
        // Passes false so opening the tab rebuilds the hero list instead of only updating the
        // text.
        BaseOnToggleValueChanged(arg0, go_changeIcon, () =>
        {
            UpdateShowChangeImage(false);
        });
    }
    void OnGmToggleValueChanged(bool arg0)
    {
        BaseOnToggleValueChanged(arg0, go_Gm, UpdateShowGm);
    }
    void OnFaqToggleValueChanged(bool arg0)
    {
        BaseOnToggleValueChanged(arg0, go_Faq, null);
    }
    public void UpdateCurrentSelectHeroIcon(C_HeroInFo heroInFo)
    {
        // Sets overrideSprite from the "Icon/HeroIcon/" path and keeps the selection only in this
        // window; nothing is saved until Btn__ChangeImage runs.
        image__role_icon_changeImage.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite("Icon/HeroIcon/" + heroInFo.HeroIcon);
        _currentCHeroInfo = heroInFo;
        UpdateShowChangeImage(true);
    }
    void Btn__CloseUiHeroSetting()
    {
        UIManager.Instance.CloseUi<UI_Setting>(false, true);
    }
    protected override void OnCloseWindow(bool canDeactive = true)
    {
        // Hero toggles are cleared before the base close, so a reopened icon tab starts with no
        // leftover selection.
        m_toggleGroup_changeImage.SetAllTogglesOff();
        base.OnCloseWindow(canDeactive);
    }
    void Btn__ChangeImage()
    {
        // Choosing the hero already in use does nothing, so no message is sent.
        if (_currentCHeroInfo.Id == ClientDateBase.Instance().PlayerInfoData.Heroid)
        {
            return;
        }
        // The new hero id is written to the player data, the scene's self entry and the session's
        // self info, and the figure is reloaded, all before the request is sent; this class
        // applies the change locally without waiting for a reply.
        ClientDateBase.Instance().PlayerInfoData.Heroid = _currentCHeroInfo.Id;
        image__role_icon_changeImage.sprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Hero(SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(ClientDateBase.Instance().PlayerInfoData.Heroid).HeroIcon);
        SceneSTable.Instance.SelfVO.heroId = _currentCHeroInfo.Id;
        Session.Self.Info.heroId = _currentCHeroInfo.Id;
        Session.Self.Figure = SingletonGeneric<ResMan>.Instance.LoadFigure_Player(_currentCHeroInfo.Id);
        Int16 netCode = 534;
        CS_Scene_SetFigure sendData = new CS_Scene_SetFigure();
        sendData.heroId = _currentCHeroInfo.Id;
        Session.Send(netCode, sendData);
        ErrorDialog.ShowTips_Language("Setting1011");
    }
    void Btn__Changename()
    {
        // An empty name only shows a tip and leaves the panel open; any other text is sent as a
        // rename request and the panel closes at once.
        if (input__name.text != string.Empty)
        {
            Int16 netCode = 337;
            CS_ReName sendData = new CS_ReName();
            sendData.playerName = input__name.text;
            Session.Send(netCode, sendData);
            go_ChangeName.SetActive(false);
        }
        else
        {
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Talking1011"));
        }
    }
    void Btn__Close_ChangeNamePanel()
    {
        go_ChangeName.SetActive(false);
    }
    void Btn__GetRandomName()
    {
        Packet pack = new Packet(MsgCode.CS_RANDOM_NAME);
        pack.WriteInt8(1);
        Session.Send(pack);
    }
    void Btn__LanguageSelection()
    {
        script__HeroSettingLanguage.OpenWindow();
    }
    void Btn__PopChangeNamePanel()
    {
        go_ChangeName.SetActive(true);
        // The coin cost is hidden while the player still has the localized default name, so only
        // later renames show a cost.
        gameObject_coinConsume.SetActive(ClientDateBase.Instance().PlayerInfoData.PlayerName != SingletonGeneric<ResMan>.Instance.LoadCSV_Language("PlayerName1"));
        UpdateShowChangeNamePopPanel();
    }
    void OnButtonClick(GameObject go)
    {
        // The cancel button and the panel's close button both just hide the rename panel.
        if (go == button__changename_RoleInfo.gameObject)
        {
            Btn__PopChangeNamePanel();
        }
        else if (go == button__close.gameObject)
        {
            Btn__CloseUiHeroSetting();
        }
        else if (go == button__changeimage.gameObject)
        {
            Btn__ChangeImage();
        }
        else if (go == button__changeNamePanelchangeName.gameObject)
        {
            Btn__Changename();
        }
        else if (go == button__cancel.gameObject)
        {
            Btn__Close_ChangeNamePanel();
        }
        else if (go == button__changeNamePanelClose.gameObject)
        {
            Btn__Close_ChangeNamePanel();
        }
        else if (go == button__language.gameObject)
        {
            Btn__LanguageSelection();
        }
    }
    /// <summary>
    /// Each of these six tween completion handlers plays the click sound when allowed and then
    /// stores one setting; the other-roles button controls the FixedCamera setting.
    /// </summary>
    void OnMusicButtonOn()
    {
        if (canPlaySound)
        {
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
        }
        DataBaseSpace.GameSetting.UpdateGameSetting(GameSettingEnum.MusicBG, true);
    }
    void OnMusicButtonoff()
    {
        if (canPlaySound)
        {
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
        }
        DataBaseSpace.GameSetting.UpdateGameSetting(GameSettingEnum.MusicBG, false);
    }
    void OnSoundOn()
    {
        if (canPlaySound)
        {
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
        }
        DataBaseSpace.GameSetting.UpdateGameSetting(GameSettingEnum.GameSound, true);
    }
    void OnSoundOff()
    {
        if (canPlaySound)
        {
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
        }
        DataBaseSpace.GameSetting.UpdateGameSetting(GameSettingEnum.GameSound, false);
    }
    void ShowOffFixedCamera()
    {
        if (canPlaySound)
        {
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
        }
        DataBaseSpace.GameSetting.UpdateGameSetting(GameSettingEnum.FixedCamera, false);
    }
    void ShowOnFixedCamera()
    {
        if (canPlaySound)
        {
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
        }
        DataBaseSpace.GameSetting.UpdateGameSetting(GameSettingEnum.FixedCamera, true);
    }
    public override void MsgCallBack(Packet pack)
    {
        Int16 tempCode = pack.Code;
        if (tempCode == MsgCode.SC_RENAME)
        {
            // The name is applied from whatever the input holds when the rename reply arrives, not from the
            // text that was sent.
            Session.Self.Name = input__name.text;
            ClientDateBase.Instance().PlayerInfoData.PlayerName = input__name.text;
            text__role_name.text = input__name.text;
        }
        else if (tempCode == MsgCode.SC_RANDOM_NAME)
        {
            // A random-name reply only fills the input, so the player still has to confirm it with
            // the rename button.
            SC_RandomName tempInfo = pack.ReadProtobuf<SC_RandomName>();
            input__name.text = tempInfo.playerName;
        }
    }
    /// <summary>
    /// Looks up the localized labels and the four tab toggle controllers by path; both OnOpenWindow
    /// and UpdateShowLanguage depend on these lookups.
    /// </summary>
    void InitlanguageComponetRegister()
    {
        image__Titleword = transform.Find("Title/text__title").GetComponent<Text>();
        text__language = transform.Find("RoleInfo/GameSetting/text__language").GetComponent<Text>();
        personalInfo_Controller = transform.Find("toggle_group/toggle__generalitem").GetComponent<UIClient__Tool_ToggleController>();
        changeimage_Controller = transform.Find("toggle_group/toggle__equipmaterial").GetComponent<UIClient__Tool_ToggleController>();
        gmTool_Controller = transform.Find("toggle_group/toggle__gm").GetComponent<UIClient__Tool_ToggleController>();
        FAQ_Controller = transform.Find("toggle_group/toggle__faq").GetComponent<UIClient__Tool_ToggleController>();
        image__ChangedName_top = transform.Find("RoleInfo/button__changename/text__changename").GetComponent<Text>();
        image__GameSetting = transform.Find("RoleInfo/GameSetting/text__gameSetting").GetComponent<Text>();
        image__Music_on = transform.Find("RoleInfo/GameSetting/Music/text__word_1").GetComponent<Text>();
        image__Music_off = transform.Find("RoleInfo/GameSetting/Music/text__word_0").GetComponent<Text>();
        image__Sound_on = transform.Find("RoleInfo/GameSetting/Sound/text__word_1").GetComponent<Text>();
        image__Sound_off = transform.Find("RoleInfo/GameSetting/Sound/text__word_0").GetComponent<Text>();
        image__showothers_on = transform.Find("RoleInfo/GameSetting/OtherRoles/text__word_1").GetComponent<Text>();
        image__showothers_off = transform.Find("RoleInfo/GameSetting/OtherRoles/text__word_0").GetComponent<Text>();
        image__save = transform.Find("ChangeImage/button__changename/text__changeImage").GetComponent<Text>();
        image__confirm = transform.Find("GM/button__confirm/text__confirm").GetComponent<Text>();

        image__changenametitile = transform.Find("ChangeName/Title/text__title").GetComponent<Text>();
        image__changenameButton = transform.Find("ChangeName/ButtonGroup/button__changename/text__changename").GetComponent<Text>();
        image__cancel = transform.Find("ChangeName/ButtonGroup/button__cancel/text__cancel").GetComponent<Text>();

        // Found relative to the language button, so this must run after OnInitWindow has assigned
        // button__language.
        image__Language = button__language.transform.Find("text__language").GetComponent<Text>();
        text__Faq = transform.Find("Faq/button__faq/text__faq").GetComponent<Text>();
        text__Severice = transform.Find("Faq/button__service/text__service").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        SetLanguageImage(image__Titleword, "SettingUI1001");
        SetLanguageImage(image__ChangedName_top, "SettingUI1006");
        SetLanguageImage(image__GameSetting, "SettingUI1007");
        SetLanguageImage(image__Music_on, "SettingUI1008");
        SetLanguageImage(image__Music_off, "SettingUI1009");
        // The music and sound switches share the same on and off text keys.
        SetLanguageImage(image__Sound_on, "SettingUI1008");
        SetLanguageImage(image__Sound_off, "SettingUI1009");
        SetLanguageImage(image__showothers_on, "SettingUI1010");
        SetLanguageImage(image__showothers_off, "SettingUI1011");
        SetLanguageImage(image__save, "SettingUI1013");
        SetLanguageImage(image__confirm, "CommonUI1025");
        SetLanguageImage(image__changenametitile, "SettingUI1014");
        SetLanguageImage(image__changenameButton, "SettingUI1006");
        SetLanguageImage(image__cancel, "CommonUI1026");
        SetLanguageImage(image__Language, "SettingUI1015");

        SetLanguageImage(text__Faq, "SettingUI1005");
        SetLanguageImage(text__Severice, "SettingUI1016");

        // The language name takes two lookups: the language enum value is mapped to a text key,
        // and that key is then translated.
        text__language.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(SingletonGeneric<ResMan>.Instance.LoadCSV_LanguageDes((Int32)ClientDateBase.Instance().ClientLanguageEnum));

        personalInfo_Controller.SetLanguageToggleImage__UpdateShow("SettingUI1002", "SettingUI1002");
        changeimage_Controller.SetLanguageToggleImage__UpdateShow("SettingUI1003", "SettingUI1003");
        gmTool_Controller.SetLanguageToggleImage__UpdateShow("SettingUI1004", "SettingUI1004");
        FAQ_Controller.SetLanguageToggleImage__UpdateShow("SettingUI1005", "SettingUI1005");

        SetLanguageImage(Text_Music, "Setting1002");
        SetLanguageImage(Text_OtherRoles, "Setting1004");
        SetLanguageImage(Text_Sound, "Setting1003");
        SetLanguageImage(Text_ConsumeWords, "Setting1006");
        // The legion line is rebuilt here as well as in UpdateShowRoleInfo, so switching languages
        // also refreshes its fallback and template text.
        String faction = ClientDateBase.Instance().PlayerInfoData.LegionName != string.Empty ? ClientDateBase.Instance().PlayerInfoData.LegionName :
            SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Setting1007");
        text__gang_name.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Setting1001").Replace("%1", faction);
    }
    public void ResetLanguageState()
    {
        // Only calls the base class's CanUpdateLanguage.
        CanUpdateLanguage();
    }
}
