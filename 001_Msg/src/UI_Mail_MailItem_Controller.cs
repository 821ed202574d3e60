/*
 * Runs one entry in the mail list as a toggle in its parent's toggle group. Opening fills the
 * title and creation date and shows the open or closed envelope. Switching the toggle on plays a
 * click sound unless suppressed and tells the server the first time the mail is opened. It then
 * sends the mail to the detail panel, which the mail window uses to show the selected mail.
 */
using DataBaseSpace;
using UnityEngine;
using UnityEngine.UI;
using Msg;
using System;

public class UI_Mail_MailItem_Controller : UI_Behaviour
{
    private Text text__title;
    private Text text__data;
    private GameObject gameObject__mail_closed;
    private GameObject gameObject__mail_open;

    private Toggle m_toggle;
    private bool isToggleOn;
    private C_MailInFo cache_C_MailInfo;

    private UI_Mail_MailInfo uiMail_MailInfo;

    public bool IsToggleOn
    {
        get
        {
            return isToggleOn;
        }
    }
    protected override void OnInitWindow()
    {
        text__data = transform.Find("text__sender").GetComponent<Text>();
        text__title = transform.Find("text__title").GetComponent<Text>();

        gameObject__mail_open = transform.Find("Mail/image__mail_open").gameObject;
        gameObject__mail_closed = transform.Find("Mail/image__mail_closed").gameObject;

        // The detail panel is taken from three levels up, which ties this item to its place in the
        // mail list hierarchy.
        uiMail_MailInfo = transform.parent.parent.parent.GetComponent<UI_Mail_MailInfo>();

        m_toggle = transform.GetComponent<Toggle>();
        // Sharing the parent's toggle group keeps a single mail selected at a time.
        m_toggle.group = transform.parent.GetComponent<ToggleGroup>();
        m_toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        C_MailInFo _C_MailInfo = objects[0] as C_MailInFo;
        cache_C_MailInfo = _C_MailInfo;
        SetLockCondition__IsOpen(cache_C_MailInfo.Open);
        System.DateTime _writeTime = DataBaseSpace.ClientTimeData.ConvertSecondsToDateTime_From1970_1_1(cache_C_MailInfo.CreatTime);
        // CreatTime is seconds since 1970-01-01; the date is shown as year-month-day, for example
        // 2000-01-31.
        text__data.text = _writeTime.ToString("yyyy-MM-dd");
        text__title.text = _C_MailInfo.Title;
        // Sound is re-enabled on every opening, so any suppression by the mail window lasts only
        // until the next fill.
        canPlaySound = true;
        
    }
    private void OnToggleValueChanged(bool arg0)
    {
        // The state is stored for every change, on or off; the mail window reads it through
        // IsToggleOn to find the selected item.
        isToggleOn = arg0;
        if (arg0)
        {
            if (canPlaySound)
            {
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            }
            // The open request goes out only once per mail, because Open is set on the cached
            // record right after sending.
            if (!cache_C_MailInfo.Open)
            {
                short toWhere = MsgCode.CS_MAIL_OPEN;
                CS_MailState _cs_MailState = new CS_MailState();
                _cs_MailState.mailId = cache_C_MailInfo.MailId;
                Session.Send((short)toWhere, _cs_MailState);
                cache_C_MailInfo.Open = true;
                SetLockCondition__IsOpen(true);
            }
            // Only a switch to on updates the detail panel; switching off leaves it showing the
            // previous mail.
            uiMail_MailInfo.OpenWindow(cache_C_MailInfo, this);
        }

    }
    public void SetLockCondition__IsOpen(bool isOpen)
    {
        if (isOpen == true)
        {          
            gameObject__mail_closed.SetActive(false);
            gameObject__mail_open.SetActive(true);
        }
        else
        {      
            gameObject__mail_closed.SetActive(true);
            gameObject__mail_open.SetActive(false);
        }
    }
    public void SetToggleOnValuechangedTrue(bool arg)
    {
        // InitWindow runs before the toggle is used, so m_toggle is expected to be set by the time
        // the helper changes its value.
        InitWindow();
        UI_Behaviour_Helper.SetToggleOnValueChanged(m_toggle, arg);
    }
}
