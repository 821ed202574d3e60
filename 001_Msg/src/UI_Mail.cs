/*
 * Runs the mail window: a list of mail items, a detail panel, and buttons for delete-all,
 * claim-all and close. Each refresh reads the mail table from the data manager, grows or shrinks
 * the pool of item widgets to match the mail count, and fills the items in table order. It then
 * selects the first item, which opens its details, and switches between the list view and the
 * empty view. Delete and claim requests go to the server with a mail id, and a registered reply
 * triggers a full refresh through MsgCallBack.
 */
using DataBaseSpace;
using Msg;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Mail : UI_Behaviour_Language
{
    private Button button__close;
    private Button button__alldelete;
    private Button button__allreceived;
    private RectTransform parentTransform;
    /// <summary>
    /// These controllers wrap the delete-all and claim-all buttons so that UpdateShow can enable or
    /// disable them from the table counts.
    /// </summary>
    private Tool_UIButtonController toolUiButtonController__alldelete = new Tool_UIButtonController();
    private Tool_UIButtonController toolUiButtonController__allreceived = new Tool_UIButtonController();


    private GameObject gameObject_NoneMail;
    private GameObject gameObject_MailInfo;

    /// <summary>
    /// Pool of item widgets; index i always shows MailInFoList[i] after UpdateShow, and
    /// UpdateAfterGetOneMailReward relies on that.
    /// </summary>
    private List<UI_Mail_MailItem_Controller> uiMailMailItemControllerList = new List<UI_Mail_MailItem_Controller>();

    /// <summary>
    /// Target pool size, set to the current mail count before CreatItem runs.
    /// </summary>
    private int creatNumber = 0;

    private Text Text__toptitle;
    private Text Text__alldelete;
    private Text Text__allreceived;
    private Text Text__singlereceived;
    private Text Text__singledelete;
    private Text Text__havereceived;
    private Text text_NoneMail;

    public override UIOpenWayTypeEnum GetUiType()
    {
        return UIOpenWayTypeEnum.Pop;
    }

    protected override void OnInitWindow()
    {
        // Turned off here; activation happens through Logic_Main.Ui_main.ActiveUI_AfterTween at
        // the end of OnOpenWindow.
        isAutoEnable = false;
        button__close = transform.Find("Mail/button__close").GetComponent<Button>();
        button__alldelete = transform.Find("Mail/MailInfo/button__alldelete ").GetComponent<Button>();
        button__allreceived = transform.Find("Mail/MailInfo/button__allreceived").GetComponent<Button>();
        parentTransform = transform.Find("Mail/MailInfo/ScrollRect_MailList/MailList").GetComponent<RectTransform>();

        gameObject_MailInfo = transform.Find("Mail/MailInfo").gameObject;
        gameObject_NoneMail = transform.Find("Mail/NoneMail").gameObject;

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__alldelete.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__allreceived.gameObject).onClick = OnClick;

        toolUiButtonController__alldelete.Register(button__alldelete);
        toolUiButtonController__allreceived.Register(button__allreceived);

        InitLanguageImageComponent();
        // Registered once at setup, so every delete reply (single or all) reaches MsgCallBack and
        // rebuilds the list.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_MAIL_DEL, this);
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        UpdateShow();

        Logic_Main.Ui_main.ActiveUI_AfterTween(this);
    }


    private void UpdateShow()
    {
        // ForceClipping is applied to the list content before items are added or removed.
        GameUtil.ForceClipping(parentTransform.gameObject);

        MailSTable _mailSTable = SingletonGeneric<DataManager>.Instance.getObject<MailSTable>();
        creatNumber = _mailSTable.MailInFoList.Count;
        CreatItem();
        UpdateShowItem();

        // Exactly one of the two panels is active: the empty view for zero mails and the detail
        // view otherwise.
        gameObject_NoneMail.SetActive(SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().MailInFoList.Count <= 0);
        gameObject_MailInfo.SetActive(SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().MailInFoList.Count > 0);

        toolUiButtonController__alldelete.Set__IsEnable(_mailSTable.MailInFoList.Count > 0);
        // Claim-all is keyed on the aggregated reward list, not the mail count; mail without
        // pending rewards leaves it disabled.
        toolUiButtonController__allreceived.Set__IsEnable(_mailSTable.AllRewardItemList.Count > 0);

        // With nothing left to claim, every item shows the opened envelope, whatever each mail's
        // own Open flag says.
        if (_mailSTable.AllRewardItemList.Count <= 0)
        {
            for (int i = 0; i < uiMailMailItemControllerList.Count; i++)
            {
                uiMailMailItemControllerList[i].SetLockCondition__IsOpen(true);
            }
        }
    }
    /// <summary>
    /// 生成新的MailItem
    /// </summary>
    private void CreatItem()
    {
        int _count = uiMailMailItemControllerList.Count;
        if (uiMailMailItemControllerList.Count < creatNumber)
        {



            // The loop bound uses _count, taken before the loop, because the list grows inside it.
            // With 3 items and 5 mails, exactly 2 widgets are added.
            for (int i = 0; i < creatNumber - _count; i++)
            {
                UI_Mail_MailItem_Controller _item = SingletonGeneric<ResMan>.Instance.AddUI<UI_Mail_MailItem_Controller>("Widget_UI_Mail_ItemController", parentTransform, false);
                uiMailMailItemControllerList.Add(_item);
            }
        }
        else
        {
            // Removal runs from the end so the indices still to visit stay valid. With 5 items and
            // 2 mails, items 4, 3 and 2 are destroyed.
            for (int i = uiMailMailItemControllerList.Count - 1; i >= creatNumber; --i)
            {
                DestroyImmediate(uiMailMailItemControllerList[i].gameObject);
                uiMailMailItemControllerList.Remove(uiMailMailItemControllerList[i]);
            }
        }
    }
    /// <summary>
    /// 更新Item的数据
    /// </summary>
    private void UpdateShowItem()
    {
        // Every item is filled before or as the first is selected. Selecting item 0 opens its
        // details in UI_Mail_MailInfo, so the first mail is shown each time the list is rebuilt.
        for (int i = 0; i < uiMailMailItemControllerList.Count; i++)
        {
            uiMailMailItemControllerList[i].OpenWindow(SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().MailInFoList[i]);
            if (i == 0)
            {
                // Sound is switched off around the selection, so the automatic choice stays silent
                // and only user clicks play the toggle sound.
                uiMailMailItemControllerList[i].canPlaySound = false;
                uiMailMailItemControllerList[i].SetToggleOnValuechangedTrue(true);
                uiMailMailItemControllerList[i].canPlaySound = true;
            }
        }
    }
    protected override void UI_OnDisable()
    {
        base.UI_OnDisable();
        // Any selected item is turned off on disable, so the next opening starts without a stale
        // selection.
        for (int i = 0; i < uiMailMailItemControllerList.Count; i++)
        {
            if (uiMailMailItemControllerList[i].IsToggleOn)
            {
                uiMailMailItemControllerList[i].SetToggleOnValuechangedTrue(false);
            }
        }
    }
    /// <summary>
    /// Called after a single reward claim. It reselects the selected item quietly and refills it
    /// from the table at the same index, which shows the received state.
    /// </summary>
    public void UpdateAfterGetOneMailReward()
    {
        for (int i = 0; i < uiMailMailItemControllerList.Count; i++)
        {
            if (uiMailMailItemControllerList[i].IsToggleOn)
            {
                uiMailMailItemControllerList[i].canPlaySound = false;
                uiMailMailItemControllerList[i].SetToggleOnValuechangedTrue(true);
                uiMailMailItemControllerList[i].OpenWindow(SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().MailInFoList[i]);
                uiMailMailItemControllerList[i].canPlaySound = true;
                break;
            }
        }
        // Only disables claim-all when nothing is left; it never re-enables it, since a single
        // claim cannot add rewards.
        if (SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().AllRewardItemList.Count <= 0)
        {
            toolUiButtonController__allreceived.SetDisable();
        }
    }
    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            UIManager.Instance.CloseUi<UI_Mail>();
        }
        else if (go == button__alldelete.gameObject)
        {
            // Deleting everything is refused with a tip while any reward is still unclaimed, so
            // rewards must be collected first.
            if (SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().AllRewardItemList.Count > 0)
            {
                ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Mail1003"));
                return;
            }
            if (SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().MailInFoList.Count <= 0)
            {
                return;
            }
            // -1 is sent as the mail id for the delete-all action; the same value is used for
            // claim-all below.
            SendDeleteRequestToSever(-1);
        }
        else if (go == button__allreceived.gameObject)
        {
            if (SingletonGeneric<DataManager>.Instance.getObject<MailSTable>().AllRewardItemList.Count <= 0)
            {
                return;
            }
            // The SC_MAIL_GET callback is added here, right before the request, so the claim reply
            // reaches MsgCallBack and refreshes the list.
            SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_MAIL_GET, this);
            SendGetRewardRequestToSever(-1);
        }

    }
    /// <summary>
    /// 告诉服务器领取的是那一封邮件
    /// </summary>
    public void SendGetRewardRequestToSever(int _mailId)
    {
        // The message code doubles as the destination passed to Session.Send; the request body
        // carries only the mail id.
        short toWhere = MsgCode.CS_MAIL_GET;
        CS_MailState _cs_MailState = new CS_MailState();
        _cs_MailState.mailId = _mailId;
        Session.Send((short)toWhere, _cs_MailState);
    }
    /// <summary>
    /// 告诉服务器删除的是那一封邮件
    /// </summary>
    public void SendDeleteRequestToSever(int _mailId)
    {
        short toWhere = MsgCode.CS_MAIL_DEL;
        CS_MailState _cs_MailState = new CS_MailState();
        _cs_MailState.mailId = _mailId;
        Session.Send((short)toWhere, _cs_MailState);
    }

    /// <summary>
    /// Any reply registered for this window, delete or claim, rebuilds the whole view from the
    /// current mail table.
    /// </summary>
    public override void MsgCallBack(Packet pack)
    {
        UpdateShow();
    }
    //===================多语言=============
    private void InitLanguageImageComponent()
    {
        Text__toptitle = transform.Find("Mail/Title/text__title").GetComponent<Text>();
        // The single delete and received labels sit under the detail panel, so it must already be
        // found in OnInitWindow before this runs.
        Text__alldelete = button__alldelete.transform.Find("text__alldelete").GetComponent<Text>();
        Text__allreceived = button__allreceived.transform.Find("text__allreceived").GetComponent<Text>();
        Text__singledelete = gameObject_MailInfo.transform.Find("button__delete/text__delete").GetComponent<Text>();
        Text__singlereceived = gameObject_MailInfo.transform.Find("button__received/text__received").GetComponent<Text>();
        Text__havereceived = gameObject_MailInfo.transform.Find("image__received/text__received").GetComponent<Text>();
        text_NoneMail = transform.Find("Mail/NoneMail/text__title").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(Text__toptitle, "MailUI1001");
        SetLanguageImage(Text__alldelete, "MailUI1002");
        SetLanguageImage(Text__allreceived, "MailUI1003");
        SetLanguageImage(Text__singlereceived, "MailUI1004");
        SetLanguageImage(Text__singledelete, "MailUI1005");
        SetLanguageImage(Text__havereceived, "CommonUI1036");
        // The empty-mail label gets its text straight from the language table rather than through
        // SetLanguageImage.
        text_NoneMail.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Mail1004");
    }


}
