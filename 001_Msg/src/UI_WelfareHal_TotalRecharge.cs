/*
 * Shows the welfare hall's cumulative recharge rewards, with a day toggle and a week toggle that
 * share one pool of reward row widgets. Choosing a toggle grows or shrinks the pool to the size of
 * that toggle's table, then fills the rows in order. A row's claim calls OnButtonRecievedClick,
 * which stores the row and its reward items and sends the claim request. MsgCallBack then marks
 * that row claimed, shows the items and refreshes the parent hall, so it depends on a claim having
 * been sent first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UI_WelfareHal_TotalRecharge : UI_Behaviour_Language
{
    /// <summary>
    /// Grid that new reward rows are instantiated under.
    /// </summary>
    private Transform _parentTransform;

    /// <summary>
    /// Day table, loaded at init with table type 1; the week list uses type 2.
    /// </summary>
    private List<C_Welfare_ReChargeInfo> dayChargeInfoList = new List<C_Welfare_ReChargeInfo>();

    private List<C_Welfare_ReChargeInfo> weekChargeInfoList = new List<C_Welfare_ReChargeInfo>();

    /// <summary>
    /// Widget pool shared by both toggles and resized on each switch rather than rebuilt.
    /// </summary>
    private List<UI_WelfareHal_TotalRecharge_Reward> uiActivityTotalRechargeRewardList = new List<UI_WelfareHal_TotalRecharge_Reward>();
    private Toggle toggle__daytotal;
    private Toggle toggle__weektotal;
    /// <summary>
    /// Row whose claim is pending; set by OnButtonRecievedClick and null until the first claim.
    /// </summary>
    private UI_WelfareHal_TotalRecharge_Reward Cache_controller;
    private UI_WelfareHall _scriptUiWelfareHall;

    /// <summary>
    /// Items of the pending claim, rebuilt on each claim and shown by MsgCallBack.
    /// </summary>
    private List<C_ItemInfo> Recieved__itemInfoList = new List<C_ItemInfo>();


    protected override void OnInitWindow()
    {
        this.toggle__daytotal = this.transform.Find("toggle_group/toggle__daytotal").GetComponent<Toggle>();
        this.toggle__weektotal = this.transform.Find("toggle_group/toggle__weektotal").GetComponent<Toggle>();
        this._parentTransform = this.transform.Find("ScrollRect_reward/Grid_reward");
        this.dayChargeInfoList = SingletonGeneric<ResMan>.Instance.LoadCSV_Activity_TotalChargeInfo(1);
        this.weekChargeInfoList = SingletonGeneric<ResMan>.Instance.LoadCSV_Activity_TotalChargeInfo(2);
        this.toggle__daytotal.onValueChanged.AddListener(this.OnDayTotalValueChanged);
        this.toggle__weektotal.onValueChanged.AddListener(this.OnWeekTotalValueChanged);

        // The welfare hall is taken from the parent transform, so this panel has to sit directly
        // under it.
        this._scriptUiWelfareHall = this.transform.parent.GetComponent<UI_WelfareHall>();

    }


    private UI_WelfareHal_TotalRecharge_Reward AddUI_ActivityToggleItem()
    {
        UI_WelfareHal_TotalRecharge_Reward uiActivityTotalRecharge_Reward = SingletonGeneric<ResMan>.Instance.AddUI<UI_WelfareHal_TotalRecharge_Reward>("Widget_UI_Activity_TotalRecharge_Reward", this._parentTransform, false);
        return uiActivityTotalRecharge_Reward;
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        //默认当前活动
        this.canPlaySound = false;
        // canPlaySound is lowered around the default selection so no click sound plays, and the
        // listener is invoked directly because setting isOn to a value it already has does not
        // raise onValueChanged.
        this.toggle__daytotal.isOn = true;
        this.toggle__daytotal.onValueChanged.Invoke(true);
        this.canPlaySound = true;
    }

    public void OnButtonRecievedClick(C_Welfare_ReChargeInfo _info, UI_WelfareHal_TotalRecharge_Reward _controller)
    {

        this.Cache_controller = _controller;

        Msg.CS_ActivityTotalRecharge msg = new Msg.CS_ActivityTotalRecharge();
        msg.awardId = _info.Id;


        // Each reward pair becomes an item looked up by its key, with the pair's value as its
        // count.
        this.Recieved__itemInfoList.Clear();
        for (int i = 0; i < _info.RewardList.Count; i++)
        {
            var m_cItemInfo =  SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(_info.RewardList[i].Key);
            m_cItemInfo.Count = _info.RewardList[i].Value;
            this.Recieved__itemInfoList.Add(m_cItemInfo);
        }

        Packet packet = new Packet(MsgCode.CS_ACTIVITY_TOTALRECHARGE);
        packet.WriteProtobuf(msg);
        Session.Send(packet);
        Session.ShowSmallLoading__WhenSendRequestToSever();


    }

    private void OnDayTotalValueChanged(bool arg)
    {
        // A toggle turning off is ignored; only the toggle turning on rebuilds the list.
        if (arg)
        {
            GameUtil.ForceClipping(_parentTransform.gameObject);
            //检查当前数量是否符合列表数量
            if (this.canPlaySound)
            {
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            }

            // Resizes the pool to the table, e.g. 2 widgets for 4 rows adds 2, and 5 widgets for 3
            // rows removes 2 from the front; equal sizes give a remove count of zero.
            if (this.dayChargeInfoList.Count > this.uiActivityTotalRechargeRewardList.Count)
            {
                //不足时自动增加
                int currentCount = this.uiActivityTotalRechargeRewardList.Count;
                // currentCount is captured first because the list grows inside the loop.
                for (int i = 0; i < (this.dayChargeInfoList.Count - currentCount); i++)
                {
                    UI_WelfareHal_TotalRecharge_Reward item = this.AddUI_ActivityToggleItem();
                    this.uiActivityTotalRechargeRewardList.Add(item);
                }
            }
            else
            { 
                //超过时自动删除
                int removeCount = this.uiActivityTotalRechargeRewardList.Count - this.dayChargeInfoList.Count;
                for (int i = 0; i < removeCount; i++)
                {
                    GameObject.DestroyImmediate(this.uiActivityTotalRechargeRewardList[0].gameObject);
                    // Index 0 is removed on each pass, so the loop takes off removeCount widgets
                    // from the front.
                    this.uiActivityTotalRechargeRewardList.RemoveAt(0);
                }

            } 
            //数量相同后根据列表赋值
            for (int i = 0; i < this.uiActivityTotalRechargeRewardList.Count; i++)
            {
                // After resizing, widget i shows table row i.
                this.uiActivityTotalRechargeRewardList[i].OpenWindow(this.dayChargeInfoList[i]);
            }

        }
    }

    private void OnWeekTotalValueChanged(bool arg)
    {
        if (arg)
        {
            if (this.canPlaySound)
            {
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            }
            GameUtil.ForceClipping(_parentTransform.gameObject);
            //检查当前数量是否符合列表数量
            if (this.weekChargeInfoList.Count > this.uiActivityTotalRechargeRewardList.Count)
            {
                //不足时自动增加
                List<UI_WelfareHal_TotalRecharge_Reward> cacheList = this.uiActivityTotalRechargeRewardList;
                int currentCount = this.uiActivityTotalRechargeRewardList.Count;
                for (int i = 0; i < weekChargeInfoList.Count - currentCount; i++)
                {
                    UI_WelfareHal_TotalRecharge_Reward item = this.AddUI_ActivityToggleItem();
                    cacheList.Add(item);
                }
                this.uiActivityTotalRechargeRewardList = cacheList;
            }
            else
            {
                //超过时自动删除
                int removeCount = this.uiActivityTotalRechargeRewardList.Count - this.weekChargeInfoList.Count;
                for (int i = 0; i < removeCount; i++)
                {
                    GameObject.DestroyImmediate(this.uiActivityTotalRechargeRewardList[0].gameObject);
                    this.uiActivityTotalRechargeRewardList.RemoveAt(0);
                }

            }
            //数量相同后根据列表赋值
            for (int i = 0; i < this.uiActivityTotalRechargeRewardList.Count; i++)
            {
                this.uiActivityTotalRechargeRewardList[i].OpenWindow(this.weekChargeInfoList[i]);
            }

        }
    }

    /// <summary>
    /// Every packet routed here is treated as the claim reply; Cache_controller must already hold
    /// the row from OnButtonRecievedClick.
    /// </summary>
    public override void MsgCallBack(Packet pack)
    {
        this.Cache_controller.ButtonCondition__Recieved();
        UIManager.Instance.OpenUi<UI_GetItems>(Recieved__itemInfoList);

        this._scriptUiWelfareHall.RefreshPromoteState();
    }

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        daytotalClientToolToggleController = toggle__daytotal.GetComponent<UIClient__Tool_ToggleController>();
        weektotalClientToolToggleController = toggle__weektotal.GetComponent<UIClient__Tool_ToggleController>();

        // The toggle graphics start with day selected and week not, matching OnOpenWindow's
        // default.
        daytotalClientToolToggleController.OnValueChanged(true);
        weektotalClientToolToggleController.OnValueChanged(false);
    }

    private UIClient__Tool_ToggleController daytotalClientToolToggleController;
    private UIClient__Tool_ToggleController weektotalClientToolToggleController;
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // The same key is given for both states of each toggle.
        daytotalClientToolToggleController.SetLanguageToggleImage__UpdateShow("WelfareUI1013", "WelfareUI1013");
        weektotalClientToolToggleController.SetLanguageToggleImage__UpdateShow("WelfareUI1014", "WelfareUI1014");

    }
}
