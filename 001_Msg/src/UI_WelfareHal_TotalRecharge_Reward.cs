/*
 * Shows one cumulative-recharge reward row: its reward items, the recharge threshold, the player's
 * progress and whether the receive button, the recharge button or the received stamp is shown.
 * OnInitWindow finds the child widgets and registers both buttons with their controllers. UI_Start
 * attaches the click handler to those buttons, so it relies on OnInitWindow having run first.
 * OnOpenWindow takes a C_Welfare_ReChargeInfo, caches it, fills the grid and texts, and then picks
 * one of three button states. A receive click hands the cached info and this row to the parent
 * UI_WelfareHal_TotalRecharge; a recharge click opens UI_Recharge.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 活动一覧：累计充具体item信息
/// </summary>
public class UI_WelfareHal_TotalRecharge_Reward : UI_Behaviour_Language
{
    private GameObject gameObject_image__recevied;
    private Button button__receive;
    private Button button__recharge;

    private Text text_totalRecharge;
    private Text text__schedule_current;
    private UI_Common_Item[] uiWelfareHallCarnivalDayRewardItemGridArrary;

    private UI_WelfareHal_TotalRecharge _script__TotalRecharge;
    private C_Welfare_ReChargeInfo _cacheCWelfareReChargeInfo;

    private Text Image__recharge;
    private Text Image__recieved;
    private Text Image__gotorecieve;

    private Tool_UIButtonController _receiveButtonController = new Tool_UIButtonController();
    private Tool_UIButtonController _rechargeButtonController = new Tool_UIButtonController();

    protected override void UI_Start()
    {
        UGUI_EventListener.Get(button__receive.gameObject).onClick =
            OnClick;
        UGUI_EventListener.Get(button__recharge.gameObject).onClick =
            OnClick;
        // The parent script is looked up exactly three levels above this row, so the row must stay
        // nested at that depth or the lookup returns null and receive clicks have no target.
        _script__TotalRecharge = transform.parent.parent.parent.GetComponent<UI_WelfareHal_TotalRecharge>(); //List -> ScrollRect
    }
    private void OnClick(GameObject go)
    {
        if (go == button__receive.gameObject)
        {
            // The handler is attached to the GameObject through UGUI_EventListener, not to
            // Button.onClick, so this check is what ignores clicks while the Button component is
            // disabled.
            if (button__receive.enabled)
            {
                _script__TotalRecharge.OnButtonRecievedClick(_cacheCWelfareReChargeInfo, this);
            }
        }
        else if (go == button__recharge.gameObject)
        {
            UIManager.Instance.OpenUi<UI_Recharge>(false);
        }
    }

    protected override void OnInitWindow()
    {
        // Passing true includes inactive children; the slots come back in hierarchy order, and
        // slot i shows RewardList[i].
        uiWelfareHallCarnivalDayRewardItemGridArrary = transform.Find("Grid_reward_item").GetComponentsInChildren<UI_Common_Item>(true);
        gameObject_image__recevied = transform.Find("image__recevied").gameObject;

        text__schedule_current = transform.Find("text__schedule_current").GetComponent<Text>();
        text_totalRecharge = transform.Find("text__totalRecharge").GetComponent<Text>();

        button__receive = transform.Find("button__receive").GetComponent<Button>();
        button__recharge = transform.Find("button__recharge").GetComponent<Button>();

        _receiveButtonController.Register(button__receive);
        _rechargeButtonController.Register(button__recharge);
    }

    //打开窗口加载相关信息(每一个里面是一个item信息)
    protected override void OnOpenWindow(params object[] objects)
    {
        // objects[0] must be a C_Welfare_ReChargeInfo; it is cached so a later receive click can
        // send the same entry to the parent.
        var cwelfareReChargeInfo = (C_Welfare_ReChargeInfo)objects[0];
        _cacheCWelfareReChargeInfo = cwelfareReChargeInfo;

        InitWindow();

        // The loop runs over every grid slot, so RewardList needs at least as many entries as
        // there are slots.
        for (var i = 0; i < uiWelfareHallCarnivalDayRewardItemGridArrary.Length; i++)
        {
            //item 道具.数量
            uiWelfareHallCarnivalDayRewardItemGridArrary[i].OpenWindow(cwelfareReChargeInfo.RewardList[i].Key, cwelfareReChargeInfo.RewardList[i].Value);
        }
        
        // Activity1004 gets the threshold first, and the result replaces %1 in WelfareUI1015; with
        // TotalValue 500, "500" goes into the inner text and that whole text goes into the outer
        // one.
        text_totalRecharge.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("WelfareUI1015")
            .Replace("%1", SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1004")
            .Replace("%1", cwelfareReChargeInfo.TotalValue.ToString()));

        // Need-charge is the default state; the checks below may overwrite it with can-receive and
        // then with received, so their order decides which state wins.
        ButtonCondition__NeedCharge();

        // TotalType 1 measures progress by today's paid amount and 2 by this week's. For example,
        // with DayPayNum 300 and TotalValue 500 the text shows 300 against 500 and the row stays
        // in need-charge. Any other type leaves the progress text untouched and keeps need-charge
        // unless the reward was already claimed.
        if (cwelfareReChargeInfo.TotalType == 1)
        {
            text__schedule_current.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1005")
                .Replace("%1", ClientDateBase.Instance().ActivityData.WelfareRechargeData.DayPayNum.ToString())
                .Replace("%2", cwelfareReChargeInfo.TotalValue.ToString());
            if (ClientDateBase.Instance().ActivityData.WelfareRechargeData.DayPayNum >= cwelfareReChargeInfo.TotalValue) ButtonCondition__CanRecieve();
        } else if (cwelfareReChargeInfo.TotalType == 2)
        {
            text__schedule_current.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1005")
                .Replace("%1", ClientDateBase.Instance().ActivityData.WelfareRechargeData.WeekPayNum.ToString())
                .Replace("%2", cwelfareReChargeInfo.TotalValue.ToString());
            if (ClientDateBase.Instance().ActivityData.WelfareRechargeData.WeekPayNum >= cwelfareReChargeInfo.TotalValue) ButtonCondition__CanRecieve();
        }

        // The claimed check runs last so that a claimed entry shows the received stamp even when
        // the paid amount also meets the threshold.
        if (ClientDateBase.Instance().ActivityData.WelfareRechargeData.ComparePayReward(cwelfareReChargeInfo.Id))
        {
            ButtonCondition__Recieved();
        }
    }

    /// <summary>
    /// The only public state setter: it shows the received stamp and deactivates both buttons.
    /// </summary>
    public void ButtonCondition__Recieved()
    {
        gameObject_image__recevied.SetActive(true);
        _receiveButtonController.SetActivity(false);
        _rechargeButtonController.SetActivity(false);
    }

    private void ButtonCondition__NeedCharge()
    {
        gameObject_image__recevied.SetActive(false);
        _receiveButtonController.SetActivity(false);
        _rechargeButtonController.SetEnable();
    }

    private void ButtonCondition__CanRecieve()
    {
        gameObject_image__recevied.SetActive(false);
        _receiveButtonController.SetEnable();
        _rechargeButtonController.SetActivity(false);
    }

    #region set language int switch
    /// <summary>
    /// These lookups go through button__recharge and button__receive, so they need the fields set
    /// in OnInitWindow.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        this.Image__recharge = button__recharge.transform.Find("text__recharge").GetComponent<Text>();
        this.Image__recieved = transform.Find("image__recevied/text__received").GetComponent<Text>();
        this.Image__gotorecieve = button__receive.transform.Find("text__receive").GetComponent<Text>();
    }
    /// <summary>
    /// Refreshes the three fixed button and stamp captions from language keys each time the
    /// language display is updated.
    /// </summary>
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        SetLanguageImage(this.Image__recharge, "CommonUI1040",false);
        SetLanguageImage(this.Image__recieved, "CommonUI1036",false);
        SetLanguageImage(this.Image__gotorecieve, "CommonUI1035",false);
    }
#endregion
}
