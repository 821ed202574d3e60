/*
 * Shows the details of one selected mail: title, body, time left before expiry, and its reward
 * icons. Each opening caches the mail, rebuilds the reward icons, and sets the received stamp and
 * the claim button from the mail's reward and received flags. Claim and delete clicks go through
 * the parent mail window's request methods. A claim reply calls back into that window so the
 * selected item is refreshed.
 */
using DataBaseSpace;
using UnityEngine;
using UnityEngine.UI;
using UI_struct;
using System.Collections.Generic;
using Msg;
using System;

public class UI_Mail_MailInfo : UI_Behaviour_Language
{

    private Text text__title;
    private Text text__expireTime;
    private Text text__maildes;
    private RectTransform parentRectTransform;
    private GameObject gameObject__image__received;
    private Button button__received;
    private Button button__delete;

    private Tool_UIButtonController tool_button__received_controller = new Tool_UIButtonController();
    private List<UI_Common_Item> itemList = new List<UI_Common_Item>();

    private UI_Mail ui_Mail;

    private C_MailInFo cache_C_MailInfo;

    /// <summary>
    /// Reward icons are destroyed on disable, so a hidden panel keeps no widgets from the last
    /// mail.
    /// </summary>
    protected override void UI_OnDisable()
    {
        base.UI_OnDisable();
        if (itemList.Count > 0)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                DestroyImmediate(itemList[i].CacheGameObject);
            }
            itemList.Clear();
        }
    }
    protected override void OnInitWindow()
    {
        // The mail window is taken from two levels up the hierarchy, so the panel must stay at
        // that depth under UI_Mail.
        ui_Mail = transform.parent.parent.GetComponent<UI_Mail>();

        text__title = transform.Find("text__title").GetComponent<Text>();
        text__maildes = transform.Find("text__maildes").GetComponent<Text>();
        // The sender text object is used to show the expiry time.
        text__expireTime = transform.Find("text__sender").GetComponent<Text>();
        gameObject__image__received = transform.Find("image__received").gameObject;

        button__received = transform.Find("button__received").GetComponent<Button>();
        button__delete = transform.Find("button__delete").GetComponent<Button>();

        tool_button__received_controller.Register(button__received);

        parentRectTransform = transform.Find("ItemList").GetComponent<RectTransform>();

        UGUI_EventListener.Get(button__received.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__delete.gameObject).onClick = OnClick;
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        C_MailInFo _C_MailInFo = objects[0] as C_MailInFo;
        cache_C_MailInfo = _C_MailInFo;
        UpdateShowMailContent();

        // The button is enabled first, and the checks below may turn it off again.
        tool_button__received_controller.SetEnable();

        if (itemList.Count > 0)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                DestroyImmediate(itemList[i].CacheGameObject);
            }
            itemList.Clear();
        }

        // The code expects ItemRewardList to have at least one entry. A first key of -1 marks mail
        // with no reward, so the received stamp stays hidden.
        if (_C_MailInFo.ItemRewardList[0].Key == -1)
        {
            gameObject__image__received.SetActive(false);
        }
        else
        {
            gameObject__image__received.SetActive(cache_C_MailInfo.HaveRecieved);
        }
        if (cache_C_MailInfo.HaveRecieved)
        {
            tool_button__received_controller.SetDisable();
        }
        else
        {
            tool_button__received_controller.SetEnable();
        }
        // No-reward mail keeps the claim button disabled and creates no icons; other mail gets one
        // icon per reward, built from item id and amount.
        if (_C_MailInFo.ItemRewardList[0].Key == -1)
        {
            tool_button__received_controller.SetDisable();
        }
        else
        {
            for (int i = 0; i < _C_MailInFo.ItemRewardList.Count; i++)
            {
                UI_Common_Item _commonItem = SingletonGeneric<ResMan>.Instance.AddUI<UI_Common_Item>("Widget_UI_Common_Item", parentRectTransform, false);
                _commonItem.OpenWindow(_C_MailInFo.ItemRewardList[i].Key, _C_MailInFo.ItemRewardList[i].Value);
                itemList.Add(_commonItem);
            }
        }
    }
    private void UpdateShowMailContent()
    {
        if (cache_C_MailInfo == null)
        {
            return;
        }
        text__title.text = cache_C_MailInfo.Title;
        text__maildes.text = cache_C_MailInfo.MailInFo;
        // The expiry moment is 15 days after CreatTime, which is seconds since 1970-01-01. Only
        // the largest unit above zero is shown: 1 day 19 hours left shows the day text, 0 days 3
        // hours shows the hour text, and 0 days 0 hours 40 minutes shows the minute text.
        DateTime _dateTime =   DataBaseSpace.ClientTimeData.ConvertSecondsToDateTime_From1970_1_1(cache_C_MailInfo.CreatTime);
        TimeSpan _timeSpan = _dateTime.AddDays(15) - DataBaseSpace.ClientTimeData.GetRealSystemTime();
        string times_day = _timeSpan.Days <= 0 ? string.Empty : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1010").Replace("%1", _timeSpan.Days.ToString());
        string times_hour = _timeSpan.Hours <= 0 ? string.Empty : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1011").Replace("%1", _timeSpan.Hours.ToString());
        string times_min = _timeSpan.Minutes <= 0 ? string.Empty : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1012").Replace("%1", _timeSpan.Minutes.ToString());
        string times = _timeSpan.Days <= 0 ? times_hour : times_day;
        // Once the mail is past its 15 days, every unit is zero or negative, so times is empty and
        // only the Mail1005 prefix remains.
        if (_timeSpan.Days <= 0 && _timeSpan.Hours <= 0)
        {
            times = times_min;
        }
        text__expireTime.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Mail1005") + times;
    }
    /// <summary>
    /// The claim reply is passed to the mail window, which reselects the current item and updates
    /// claim-all.
    /// </summary>
    public override void MsgCallBack(Packet pack)
    {
        ui_Mail.UpdateAfterGetOneMailReward();
    }
    private void OnClick(GameObject go)
    {
        if (go == button__received.gameObject)
        {
            // Clicks are ignored while the button component is disabled; the callback is
            // registered before the request so the reply arrives here.
            if (button__received.enabled)
            {
                SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_MAIL_GET, this);
                ui_Mail.SendGetRewardRequestToSever(cache_C_MailInfo.MailId);
            }
        }
        else if (go == button__delete.gameObject)
        {
            // Mail that has not been received cannot be deleted; a tip is shown instead of sending
            // the request.
            if (!cache_C_MailInfo.HaveRecieved)
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Mail1003"));
                return;
            }
            if (button__delete.enabled)
            {
                ui_Mail.SendDeleteRequestToSever(cache_C_MailInfo.MailId);
            }
        }
    }
}
