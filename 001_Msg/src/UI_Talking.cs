/*
 * Runs a chat window with world, army, personal and team channels, a scrolling message list, a
 * text input and an emoji picker. Turning a channel toggle on stores the channel in the static
 * Uitalkenum, loads that channel's C_TalkInfo list into objList and redraws the scroll so it sits
 * at the bottom. TalkingData events, hooked in UI_Awake and unhooked in UI_OnDestroy, update the
 * unread dots and re-run the current toggle handler. Sending turns the input into LRichText markup
 * in RegexInputFiled and hands it to ChatRoom for the current channel. The panel slides in on
 * enable and slides out before it deactivates on close.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DG.Tweening;
using Lui;
using UnityEngine;
using UnityEngine.UI;

public class UI_Talking : UI_Behaviour_Language
{
    /// <summary>
    /// Markup templates: each "%1" is replaced with the escaped text, the image path or the colored
    /// prefix.
    /// </summary>
    private const string str__text = "<lab txt=\"%1\"/>";
    private const string str__text_Color = "<lab txt=\"%1\" color=#0000FF/>";
    private const string str__image = "<img path=%1/>";
    private const string str__animation = "<anim path=%1 fps=5.0/>";
    private const string str__forcenewLine = "<newline />";
    /// <summary>
    /// Highest "#n" number that RegexInputFiled turns into an image tag; "#21" and above stay plain
    /// text.
    /// </summary>
    private const int emojinum__Max = 20;

    private Toggle toggle__world;
    private Toggle toggle__army;
    private Toggle toggle__person;
    private Toggle toggle__group;
    private ScrollRect m__scrollRect;
    private Text text__role;
    private Button button__expression;
    private Button button__send;
    private Button button__close;
    private Button button__EmojiPanel;
    private Button button__EmojiFrame;
    private RectTransform parentRectTransform;
    private InputField inputField;
    private GameObject gameObject__world__promptpoint;
    private GameObject gameObject__army__promptpoint;
    private GameObject gameObject__person__promptpoint;
    private GameObject gameObject__group__promptpoint;
    private UI_Common_DynamicScroll script__TalkingScroll;

    private GameObject gameObject__emojiPanel;
    private Button[] emojiButtons;

    /// <summary>
    /// Shared by all instances and kept across reopens; the send and refresh code read it to know
    /// the active channel.
    /// </summary>
    public static UiTalkenum Uitalkenum;

    private List<object> objList;

    /// <summary>
    /// -1 means no personal chat partner; SendMessageTo__ChatSever then does not send a personal
    /// message.
    /// </summary>
    public static int playerid = -1;

    private float animationtime = 0.3f;
    private string playerName = string.Empty;

    /// <summary>
    /// Matches '#' followed by one to four digits with a non-zero first digit, so "#1" through
    /// "#9999"; "#0" and a lone "#" do not match.
    /// </summary>
    static readonly Regex s_Regex = new Regex("#[1-9][0-9]{0,3}",
                                          RegexOptions.Singleline);

    private UIClient__Tool_ToggleController worldClientToolToggleController;
    private UIClient__Tool_ToggleController armyClientToolToggleController;
    private UIClient__Tool_ToggleController personClientToolToggleController;
    private UIClient__Tool_ToggleController teamClientToolToggleController;
    private Text text__send;

    /// <summary>
    /// Sets army as the channel chosen when nothing else has set one.
    /// </summary>
    static UI_Talking()
    {
        Uitalkenum = UiTalkenum.army;
    }

    protected override void OnInitWindow()
    {
        toggle__world = transform.Find("Talking/toggle_group/toggle__world").GetComponent<Toggle>();
        toggle__army = transform.Find("Talking/toggle_group/toggle__army").GetComponent<Toggle>();
        toggle__person = transform.Find("Talking/toggle_group/toggle__person").GetComponent<Toggle>();
        toggle__group = transform.Find("Talking/toggle_group/toggle__group").GetComponent<Toggle>();
        gameObject__world__promptpoint = toggle__world.transform.Find("image__promptpoint").gameObject;
        gameObject__army__promptpoint = toggle__army.transform.Find("image__promptpoint").gameObject;
        gameObject__person__promptpoint = toggle__person.transform.Find("image__promptpoint").gameObject;
        gameObject__group__promptpoint = toggle__group.transform.Find("image__promptpoint").gameObject;
        button__expression = transform.Find("Talking/button__expression").GetComponent<Button>();
        button__send = transform.Find("Talking/button__send").GetComponent<Button>();
        button__close = transform.Find("Talking/button__close").GetComponent<Button>();
        button__EmojiPanel = transform.Find("Talking/EmojiPanel").GetComponent<Button>();
        button__EmojiFrame = button__EmojiPanel.transform.Find("EmojiFrame").GetComponent<Button>();
        inputField = transform.Find("Talking/input__army_name").GetComponent<InputField>();
        script__TalkingScroll = transform.Find("Talking/Talking/ScrollRect_Talking").GetComponent<UI_Common_DynamicScroll>();
        m__scrollRect = script__TalkingScroll.GetComponent<ScrollRect>();
        parentRectTransform = script__TalkingScroll.transform.Find("Grid_Talking").GetComponent<RectTransform>();
        text__role = transform.Find("Talking/text__role").GetComponent<Text>();
        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__send.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__expression.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__EmojiPanel.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__EmojiFrame.gameObject).onClick = OnClick;
        toggle__army.onValueChanged.AddListener(ToggleArmyOnvalueChanged);
        toggle__world.onValueChanged.AddListener(ToggleWorldOnvalueChanged);
        toggle__person.onValueChanged.AddListener(TogglePersonalOnvalueChanged);
        toggle__group.onValueChanged.AddListener(ToggleGroupOnvalueChanged);
        // Parks the panel off to the left at x = -303. UI_OnEnable then slides it to x = 270, so
        // the first opening also animates.
        transform.Find("Talking").GetComponent<RectTransform>().anchoredPosition = new Vector2(-303f, 0);
        gameObject__emojiPanel = transform.Find("Talking/EmojiPanel").gameObject;
        gameObject__emojiPanel.SetActive(false);
        // Passing true also returns buttons on inactive children, so every emoji is wired up even
        // while the panel is hidden.
        emojiButtons = gameObject__emojiPanel.transform.Find("Emoji").GetComponentsInChildren<Button>(true);
        for (int index = 0; index < emojiButtons.Length; index++)
        {
            GameObject emojiTempGo = emojiButtons[index].gameObject;
            // The button at index 0 is not given an emoji listener.
            if (index != 0)
                emojiButtons[index].onClick.AddListener(() => ClickEmojiBtns(emojiTempGo));
        }
        // This must run after the toggles are found, because the team controller is taken from
        // toggle__group directly.
        InitLanguageImageComponent();
    }

    /// <summary>
    /// Shared redraw for every channel handler; the caller must set objList first.
    /// </summary>
    void OnToggleValueChanged_Base()
    {
        if (canPlaySound)
        {
            AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
        }
        // A value of 0 is the bottom of a vertical ScrollRect. It is set both before and after the
        // list and content size change, so the newest messages are still in view once the content
        // has been resized.
        m__scrollRect.verticalNormalizedPosition = 0;
        script__TalkingScroll.SetUpdateShow(objList, "Widget_UI_Talking");
        // Resizes the grid from the message count, the constant 120 and the height of the grid's
        // parent.
        UI_Behaviour_Helper.SetContentSizeFliter(parentRectTransform, objList.Count, 120f, parentRectTransform.parent.GetComponent<RectTransform>().rect.height);
        m__scrollRect.verticalNormalizedPosition = 0;
        GameUtil.ForceClipping(m__scrollRect.gameObject);
    }
    void ToggleGroupOnvalueChanged(bool arg0)
    {
        // A Toggle also fires with false when it is turned off, so only the toggle being turned on
        // reloads the list.
        if (!arg0)
        {
            return;
        }
        Uitalkenum = UiTalkenum.team;
        // Hides this channel's unread dot because its messages are being shown now.
        gameObject__group__promptpoint.SetActive(false);
        List<C_TalkInfo> TalkInfos = ClientDateBase.Instance().TalkingData.GetTalkingList(UiTalkenum.team);
        objList = ConvertHelper.ConverDataToObjList(TalkInfos);
        OnToggleValueChanged_Base();
        
        text__role.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Talking1013");
    }

    void ToggleWorldOnvalueChanged(bool arg0)
    {
        if (!arg0)
        {
            return;
        }
        Uitalkenum = UiTalkenum.world;
        gameObject__world__promptpoint.SetActive(false);
        List<C_TalkInfo> TalkInfos = ClientDateBase.Instance().TalkingData.GetTalkingList(UiTalkenum.world);
        objList = ConvertHelper.ConverDataToObjList(TalkInfos);
        OnToggleValueChanged_Base();
        
        text__role.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Talking1004");
    }
    void ToggleArmyOnvalueChanged(bool arg0)
    {
        if (!arg0)
        {
            return;
        }
        Uitalkenum = UiTalkenum.army;
        gameObject__army__promptpoint.SetActive(false);
        List<C_TalkInfo> TalkInfos = ClientDateBase.Instance().TalkingData.GetTalkingList(UiTalkenum.army);
        objList = ConvertHelper.ConverDataToObjList(TalkInfos);

        OnToggleValueChanged_Base();

        text__role.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Talking1005");
    }

    void TogglePersonalOnvalueChanged(bool arg0)
    {
        if (!arg0)
        {
            return;
        }
        // Personal chat first refreshes the title from the stored playerid and playerName, which
        // SetPersonalShow or the item's reply button set.
        Uitalkenum = UiTalkenum.Personal;
        gameObject__person__promptpoint.SetActive(false);
        Update__PersonalText(playerid, playerName);

        List<C_TalkInfo> TalkInfos = ClientDateBase.Instance().TalkingData.GetTalkingList(UiTalkenum.Personal);
        objList = ConvertHelper.ConverDataToObjList(TalkInfos);
        OnToggleValueChanged_Base();
    }

    void RegisterEvent()
    {
        // Judge__TalkingUI__CanPromote is added first so it runs first on an event. It turns on
        // the dots for channels with news, and newMessageComing then re-runs the current channel's
        // handler, which turns that channel's dot back off.
        ClientDateBase.Instance().TalkingData.Event.AddListener(Judge__TalkingUI__CanPromote);
        ClientDateBase.Instance().TalkingData.Event.AddListener(newMessageComing);
    }
    void RemoveEvent()
    {
        ClientDateBase.Instance().TalkingData.Event.RemoveListener(newMessageComing);
        ClientDateBase.Instance().TalkingData.Event.RemoveListener(Judge__TalkingUI__CanPromote);
    }

    /// <summary>
    /// Listeners are added on Awake and removed on destroy, so they stay attached while the window
    /// is hidden. The handlers therefore check isActiveAndEnabled.
    /// </summary>
    protected override void UI_Awake()
    {
        base.UI_Awake();
        RegisterEvent();
    }
    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        RemoveEvent();
    }

    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
        // 向下兼容，目前逻辑搞成 富文本是没有黑色(只有"<lab txt>"这种格式里原本文字导致)所以强制修改
        LRichText.defaultLabColor = "#000000";
        transform.Find("Talking").GetComponent<RectTransform>().DOAnchorPos(new Vector2(270f, 0f), animationtime);
    }

    void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            // The panel is deactivated only in OnComplete, so the slide-out animation can finish
            // first.
            transform.Find("Talking").GetComponent<RectTransform>()
                .DOAnchorPos(new Vector2(-303f, 0f), animationtime)
                .OnComplete(()
                        =>
                        {
                            gameObject.SetActive(false);
                        });
            inputField.text = String.Empty;
            if (gameObject__emojiPanel.activeSelf)
            {
                gameObject__emojiPanel.SetActive(false);
            }
        }
        else if (go == button__expression.gameObject)
        {
            gameObject__emojiPanel.SetActive(!gameObject__emojiPanel.activeSelf);
        }
        else if (go == button__send.gameObject)
        {
            // Empty input shows a tip instead of sending; the input is cleared only after a send
            // attempt.
            if (inputField.text != String.Empty)
            {
                SendMessageTo__ChatSever();
                inputField.text = String.Empty;
            }
            else
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Talking1011"));
            }

        }
        else if (go == button__EmojiPanel.gameObject)
        {
            // The panel object itself is a full-area button, so a click outside the emoji frame
            // closes it.
            gameObject__emojiPanel.SetActive(false);
        }
        else if (go == button__EmojiFrame.gameObject)
        {
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // Two arguments mean (int player id, string name) and open personal chat. Any other count
        // opens the channel stored in UI_Main_Talking.Uitalkenum, not this class's own static.
        if (objects!=null&&objects.Length == 2)
        {
            SetPersonalShow((int)objects[0], (string)objects[1]);
        }
        else
        {
            transform.SetAsLastSibling();
            UpdateShowUiTalking(UI_Main_Talking.Uitalkenum);
        }
    }

    void UpdateShowUiTalking(UiTalkenum Uitalkenum)
    {
        // Turns off the click sound so switching channels in code stays silent.
        canPlaySound = false;
        switch (Uitalkenum)
        {
            case UiTalkenum.world:
                toggle__world.isOn = true;
                // Setting isOn to a value it already has does not fire onValueChanged, so the
                // handler is invoked directly to be sure the list loads.
                toggle__world.onValueChanged.Invoke(true);
                break;
            case UiTalkenum.army:
                toggle__army.isOn = true;
                toggle__army.onValueChanged.Invoke(true);
                break;
            case UiTalkenum.Personal:
                toggle__person.isOn = true;
                toggle__person.onValueChanged.Invoke(true);
                break;
            case UiTalkenum.team:
                toggle__group.isOn = true;
                toggle__group.onValueChanged.Invoke(true);
                break;
            default:
                return;
        }
        canPlaySound = true;
    }
    void SetPersonalShow(int _playerid, string playerName)
    {
        // InitWindow is called before any toggle is touched.
        InitWindow();
        // The name and id are stored before the toggle fires, because TogglePersonalOnvalueChanged
        // passes these fields to Update__PersonalText.
        this.playerName = playerName;
        playerid = _playerid;
        gameObject.SetActive(true);
        toggle__person.isOn = true;
        toggle__person.onValueChanged.Invoke(true);
    }

    public void Update__PersonalText(int _playerid, string playerName)
    {
        this.playerName = playerName;
        playerid = _playerid;
        // With a name, "%1" in the localized title is replaced by it; an empty name uses a
        // different title key.
        text__role.text = this.playerName != String.Empty ? SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Talking1006").Replace("%1", this.playerName) : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Talking1012");
        transform.SetAsLastSibling();
    }
    void newMessageComing()
    {
        if (!isActiveAndEnabled)
            return;
        // Re-invoking the active channel's handler reloads and redraws its list.
        switch (Uitalkenum)
        {
            case UiTalkenum.world:
                toggle__world.onValueChanged.Invoke(true);
                break;
            case UiTalkenum.army:
                toggle__army.onValueChanged.Invoke(true);
                break;
            case UiTalkenum.Personal:
                toggle__person.onValueChanged.Invoke(true);
                break;
            case UiTalkenum.team:
                toggle__group.onValueChanged.Invoke(true);
                break;
        }
    }
    public void SetToggleOn(bool arg, UiTalkenum UiTalkenum)
    {
        // Unlike UpdateShowUiTalking, this leaves canPlaySound unchanged, so the toggle click
        // sound can play.
        switch (UiTalkenum)
        {
            case global::UiTalkenum.world:
                toggle__world.isOn = true;
                toggle__world.onValueChanged.Invoke(true);
                break;
            case global::UiTalkenum.army:
                toggle__army.isOn = true;
                toggle__army.onValueChanged.Invoke(true);
                break;
            case global::UiTalkenum.Personal:
                toggle__person.isOn = true;
                toggle__person.onValueChanged.Invoke(true);
                break;
            case global::UiTalkenum.None:
                break;
        }
    }

    void Judge__TalkingUI__CanPromote()
    {
        if (!isActiveAndEnabled)
        {
            return;
        }
        // Only the world, army and personal dots are updated here.
        gameObject__world__promptpoint.SetActive(ClientDateBase.Instance().TalkingData.HaveNewMessage(UiTalkenum.world));
        gameObject__army__promptpoint.SetActive(ClientDateBase.Instance().TalkingData.HaveNewMessage(UiTalkenum.army));
        gameObject__person__promptpoint.SetActive(ClientDateBase.Instance().TalkingData.HaveNewMessage(UiTalkenum.Personal));
    }

    void SendMessageTo__ChatSever()
    {
        string TrueStr = RegexInputFiled(inputField.text);
        gameObject__emojiPanel.SetActive(false);
        // The second argument of ChatRoom.SendMessage is a channel code that depends on the active
        // tab.
        switch (Uitalkenum)
        {
            case UiTalkenum.world:
                ChatRoom.SendMessage(TrueStr, 1);
                break;
            case UiTalkenum.team:
                if (!ClientDateBase.Instance()._GroupData.IsInTeam)//队伍标签里 没有队伍则不能发送信息
                {
                    ErrorDialog.ShowTips_Language("Talking1014");
                    return;
                }
                ChatRoom.SendMessage(TrueStr, 4);
                break;
            case UiTalkenum.army:
                // An army message is sent only if the player has a legion name or is in an army.
                if (ClientDateBase.Instance().PlayerInfoData.LegionName == String.Empty && !ClientDateBase.Instance().ArmyData.IsInArmy)
                {
                }
                else
                {
                    ChatRoom.SendMessage(TrueStr, 2);
                }
                break;
            case UiTalkenum.Personal:
                if (playerid == -1)
                {
                    return;
                }
                // Example: for playerName "Ann" the message body is prefixed with a blue label
                // reading "@Ann ".
                string Str = str__text_Color.Replace("%1", "@" + playerName + " ") + TrueStr;
                ChatRoom.SendMessage_ToPlayer(playerid, Str);
                break;
        }
    }
    void ClickEmojiBtns(GameObject go)
    {
        // The sprite name is wrapped in '|' so RegexInputFiled sees it as a segment of its own.
        string emojiStr = "|" + go.GetComponent<Image>().sprite.name + "|";
        if (inputField.text.Length + 2 > inputField.characterLimit)
        {
            return;
        }
        inputField.text = inputField.text + emojiStr;
    }
    /// <summary>
    /// Splits the input on '|' and builds one markup tag per segment. Empty segments are dropped
    /// and text segments become escaped labels. A segment that fully matches "#n" with n ≤ 20
    /// becomes an image tag.
    /// </summary>
    string RegexInputFiled(string str)
    {
        string[] s1 = str.Split('|');
        string s2 = string.Empty;
        for (int i = 0; i < s1.Length; i++)
        {
            Match m = s_Regex.Match(s1[i]);
            if (m.Success)
            {
                // Splits on every character of the match, not on the match as a whole. Example:
                // "#5" splits on '#' and '5' into two empty parts, so the segment is a bare emoji
                // code; "hi#5" leaves "hi", so it stays text.
                string[] proccessstr1 = s1[i].Split(m.Value.ToCharArray());
                int lengthofstr = 0;
                for (int j = 0; j < proccessstr1.Length; j++)
                {
                    if (proccessstr1[j] != string.Empty)
                    {
                        lengthofstr++;
                    }
                }
                if (lengthofstr != 0)
                {
                    string Normalstr = str__text.Replace("%1", EscapeLabText(s1[i]));
                    s2 = s2 + Normalstr;
                }
                else
                {
                    // Example: "#12" → 12 ≤ 20 → "<img path=#12/>"; "#25" → 25 > 20 → shown as a
                    // text label.
                    if (int.Parse(s1[i].Replace("#", string.Empty)) > emojinum__Max)
                    {
                        string Normalstr = str__text.Replace("%1", EscapeLabText(s1[i]));
                        s2 = s2 + Normalstr;
                    }
                    else
                    {
                        string transfer = str__image.Replace("%1", s1[i]);
                        s2 = s2 + transfer;
                    }
                }
            }
            else
            {
                if (s1[i] != String.Empty)
                {
                    string Normalstr = str__text.Replace("%1", EscapeLabText(s1[i]));
                    s2 = s2 + Normalstr;
                }
            }
        }
        return s2;
    }
    /// <summary>
    /// Replaces quotes and angle brackets with fullwidth look-alikes, so user text cannot end the
    /// txt="..." attribute or start a tag. Example: a"b becomes a＂b.
    /// </summary>
    private static string EscapeLabText(string s)
    {
        return s.Replace("\"", "\uFF02").Replace("<", "\uFF1C").Replace(">", "\uFF1E");
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        SetLanguageImage(text__send,"MainUI1027");

        // 根据不同语言进行语言配置信息效果
        LanguageEnum currentLanguage = ClientDateBase.Instance().ClientLanguageEnum;
        bool Ifchangeimage = false;
        float Rotateint = 0;
        // Both Chinese languages rotate the toggle text by 270 and switch the toggle images; all
        // other languages use 0 and keep the images.
        if (currentLanguage == LanguageEnum.SimplifiedChinese || currentLanguage == LanguageEnum.TraditionalChinese)
        {
            Rotateint = 270;
            Ifchangeimage = true;
        }
        worldClientToolToggleController.Rotatetext(Rotateint);
        armyClientToolToggleController.Rotatetext(Rotateint);
        teamClientToolToggleController.Rotatetext(Rotateint);
        personClientToolToggleController.Rotatetext(Rotateint);
        
        worldClientToolToggleController.SetLanguageToggleImage__UpdateShow("MainUI1030", "MainUI1030", Ifchangeimage);
        armyClientToolToggleController.SetLanguageToggleImage__UpdateShow("MainUI1031", "MainUI1031", Ifchangeimage);
        teamClientToolToggleController.SetLanguageToggleImage__UpdateShow("MainUI1032", "MainUI1032", Ifchangeimage);
        personClientToolToggleController.SetLanguageToggleImage__UpdateShow("MainUI1033", "MainUI1033", Ifchangeimage);

        inputField.placeholder.GetComponent<Text>().text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Talking1001");
    }

    /// <summary>
    /// 只根据控件进行判断是否显示 不要在这里操作 显示要求
    /// </summary>
    void InitLanguageImageComponent()
    {
        worldClientToolToggleController = transform.Find("Talking/toggle_group/toggle__world").GetComponent<UIClient__Tool_ToggleController>();
        armyClientToolToggleController = transform.Find("Talking/toggle_group/toggle__army").GetComponent<UIClient__Tool_ToggleController>();
        personClientToolToggleController = transform.Find("Talking/toggle_group/toggle__person").GetComponent<UIClient__Tool_ToggleController>();
        teamClientToolToggleController = toggle__group.GetComponent<UIClient__Tool_ToggleController>(); 
        
        text__send = transform.Find("Talking/button__send/text__send").GetComponent<Text>();
    }
}
