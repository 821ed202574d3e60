/*
 * Fills one chat row from a C_TalkInfo passed to OnOpenWindow and keeps it for the reply button.
 * The row places the icon and text block on one side for the player's own messages and on the
 * other for everyone else's. It also shows either the rich-text content or a voice controller for
 * voice messages. Reply finds the scene's UI_Talking window and switches it to personal chat with
 * the sender.
 */
using System;
using Lui;
using UnityEngine;
using UnityEngine.UI;

public class UI_Talking_ItemController : UI_Behaviour_Language
{
    private Image image__role_icon;
    private Image image__vip_num;
    private Image image__talkingframe_self;
    private Image image__talkingframe_others;
    private Text text__send_time;
    private Text text__role_name;
    private LRichText text__send_des;
    private Button button__reply;
    private Button button__role_info;
    private RectTransform RectTransform__RoleIcon;
    private RectTransform RectTransform__TalkingDes;
    private UI_Talking_ItemController_VoiceController _controllerVoiceControllerSelf;
    private UI_Talking_ItemController_VoiceController _controllerVoiceControllerOthers;
    private C_TalkInfo Cache__talkInfo;

    private UI_Talking uiTalking;
    Text image__PersonTalking;
    protected override void OnInitWindow()
    {
        image__vip_num = transform.Find("TalkingDes/image__vip_num").GetComponent<Image>();
        image__role_icon = transform.Find("RoleIcon/button__role_info/image__role_icon").GetComponent<Image>();
        image__talkingframe_others = transform.Find("RoleIcon/image__talkingframe_others").GetComponent<Image>();
        image__talkingframe_self = transform.Find("RoleIcon/image__talkingframe_self").GetComponent<Image>();
        button__reply = transform.Find("RoleIcon/button__reply").GetComponent<Button>();
        button__role_info = transform.Find("RoleIcon/button__role_info").GetComponent<Button>();
        text__send_des = transform.Find("TalkingDes/text__send_des").GetComponent<LRichText>();
        text__send_time = transform.Find("TalkingDes/text__send_time").GetComponent<Text>();
        text__role_name = transform.Find("TalkingDes/text__role_name").GetComponent<Text>();
        RectTransform__RoleIcon = transform.Find("RoleIcon").GetComponent<RectTransform>();
        RectTransform__TalkingDes = transform.Find("TalkingDes").GetComponent<RectTransform>();
        // GameObject.Find returns only active objects, so the chat window named "UI_Talking" must
        // be active when the row is set up.
        uiTalking = GameObject.Find("UI_Talking").GetComponent<UI_Talking>();

        _controllerVoiceControllerOthers = transform.Find("RoleIcon/button__voice_others").GetComponent<UI_Talking_ItemController_VoiceController>();
        _controllerVoiceControllerSelf = transform.Find("RoleIcon/button__voice_self").GetComponent<UI_Talking_ItemController_VoiceController>();
        image__PersonTalking = transform.Find("RoleIcon/button__reply/text__reply").GetComponent<Text>();
        
        UGUI_EventListener.Get(button__reply.gameObject).onClick = OnCLick;
        UGUI_EventListener.Get(button__role_info.gameObject).onClick = OnCLick;
    }
    void OnCLick(GameObject go)
    {
        if (go == button__reply.gameObject)
        {
            // The reply button is active only on other players' messages, as set in OnOpenWindow.
            if (button__reply.gameObject.activeSelf)
            {
                // Stores the sender's id and name first; SetToggleOn then fires the personal
                // handler, which reads those stored values.
                uiTalking.Update__PersonalText(Cache__talkInfo.Id, Cache__talkInfo.PlayerName);
                uiTalking.SetToggleOn(true, UiTalkenum.Personal);
            }
        }
        else if (go == button__role_info.gameObject)
        {
        }
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be a C_TalkInfo; any other type makes the cast throw.
        C_TalkInfo TalkInfo = (C_TalkInfo)objects[0];
        Cache__talkInfo = TalkInfo;
        image__vip_num.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Number("VipLevel_big/" + TalkInfo.VipLv);
        image__role_icon.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadIcon_Hero(SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(TalkInfo.HeroId).HeroIcon);

        // An empty or null sender name falls back to a localized default name.
        text__role_name.text = !string.IsNullOrEmpty(TalkInfo.PlayerName) ? TalkInfo.PlayerName : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("PlayerName1");
        // 如果是语音 则不显示内容 改为显示语音信息
        text__send_des.parseRichDefaultString(!TalkInfo.IsVoice ? TalkInfo.Content : String.Empty);
        // TalkInfo.Time is given in seconds and is formatted as hours and minutes.
        text__send_time.text = ClientDateBase.Instance().ClientTimeData.ConvertSecondsHHMMString(TalkInfo.Time);
        
        // Own messages move the icon and text block to fixed positions and hide reply, because a
        // player cannot reply to themselves.
        if (TalkInfo.IsSelf)
        {
            RectTransform__RoleIcon.anchoredPosition = new Vector2(328f, -40f);
            RectTransform__TalkingDes.anchoredPosition = new Vector2(-81f, -40f);
            button__reply.gameObject.SetActive(false);
        }
        else
        {
            RectTransform__RoleIcon.anchoredPosition = new Vector2(0f, -40f);
            RectTransform__TalkingDes.anchoredPosition = new Vector2(0f, -40f);
            button__reply.gameObject.SetActive(true);
        }
        if (TalkInfo.IsVoice)
        {
            // A voice message moves the text to y = -42 and opens only the voice controller that
            // matches the sender; otherwise the text goes back to y = 0.
            text__send_des.GetComponent<RectTransform>().anchoredPosition = new Vector2(text__send_des.GetComponent<RectTransform>().anchoredPosition.x, -42f);
            _controllerVoiceControllerSelf.gameObject.SetActive(TalkInfo.IsSelf);
            _controllerVoiceControllerOthers.gameObject.SetActive(!TalkInfo.IsSelf);
            if (TalkInfo.IsSelf)
            {
                _controllerVoiceControllerSelf.OpenWindow(TalkInfo);
            }
            else
            {
                _controllerVoiceControllerOthers.OpenWindow(TalkInfo);
            }
        }
        else
        {
            text__send_des.GetComponent<RectTransform>().anchoredPosition = new Vector2(text__send_des.GetComponent<RectTransform>().anchoredPosition.x, 0f);
            // In this branch IsVoice is false, so both voice controllers are hidden.
            _controllerVoiceControllerSelf.gameObject.SetActive(TalkInfo.IsVoice);
            _controllerVoiceControllerOthers.gameObject.SetActive(TalkInfo.IsVoice);
        }
        
         // Exactly one speech frame is shown: the self frame for own messages and the other frame
         // for everyone else's.
         image__talkingframe_others.gameObject.SetActive(!TalkInfo.IsSelf);
         image__talkingframe_self.gameObject.SetActive(TalkInfo.IsSelf);
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        // Applies the localized text to the reply button's label.
        SetLanguageImage(image__PersonTalking,"RoleInfoUI1002");
    }
}
