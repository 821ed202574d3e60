/*
 * Runs the welfare hall's seven-day carnival tab, showing which day it is, a seven-page scroll
 * view of daily rewards and a countdown to the event end. Day rows raise a reward-request event
 * carrying a reward id; RequestAward stores that id and sends it. MsgCallBack then refreshes the
 * hall and the pages and shows the items for the stored id, so a request must come before each
 * reply. UI_CalculateTime drives the countdown through the ICalculateTime callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataBaseSpace;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 福利大厅界面狂欢活动界面
/// </summary>
public class UI_WelfareHall_Carnival : UI_Behaviour_Language, ICalculateTime
{
    private Text text__countdown_time;//倒计时
    private Text text__date_num;//天数

    /// <summary>
    /// Stored because MsgCallBack builds its popup from this id rather than from the reply.
    /// </summary>
    private int reQuestId;//当前请求的奖励Id
    private bool IsInvoke = false;
    private DateTime EndDay;
    private DateTime BeginDay;//开服时间
    private UI_WelfareHall _uiWelfareHall;
    private Welfare_ActivityInfo _info;
    private UI_CalculateTime uiCalculateTime;
    private HMScrollView hmScrollView;
    private int day;
    /// <summary>
    /// Day is 1 to 7; the setter ignores values outside that range, leaving both the field and the
    /// label unchanged.
    /// </summary>
    private int Day
    {
        get { return day; }
        set
        {
            if (value < 1 || value > 7) return;
            this.text__date_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("WelfareUI1012", false, false).Replace("%1", value.ToString());
            day = value;
        }
    }

    void ICalculateTime.CallBack_SyncTime(TimeSpan span)
    {
        // The label is the language prefix followed by the remaining span formatted by the time
        // data.
        this.text__countdown_time.text = new StringBuilder(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Activity1001", false, false)).Append(ClientDateBase.Instance().ClientTimeData.ConverTimeSpan__StringFormate(span)).ToString();
    }

    void ICalculateTime.CallBack_TimeOut()
    {
    }

    private readonly List<C_ItemInfo> _inventoryinfolist = new List<C_ItemInfo>();
    private readonly C_Welfare_CarnivalInfo _carnivalInfo = new C_Welfare_CarnivalInfo();


    protected override void OnInitWindow()
    {
        this._uiWelfareHall = this.transform.parent.GetComponent<UI_WelfareHall>();
        this.text__countdown_time = this.transform.Find("text__countdown_time").GetComponent<Text>();
        this.text__date_num = this.transform.Find("text__date_num").GetComponent<Text>();
        this.hmScrollView = this.transform.Find("Scroll View").GetComponent<HMScrollView>();
        this.hmScrollView.actionMoveStart += ScrollDay;

        // Start and end dates are computed only on the first init; the end is the server start
        // date plus the table's EndTime days.
        if (this._info == null)
        {
            BeginDay = ClientDateBase.Instance().ClientTimeData.BeginDateTime;
            this._info = SingletonGeneric<ResMan>.Instance.LoadCSV_welfarehallList(1001);
            EndDay = ClientDateBase.Instance().ClientTimeData.BeginDateTime.AddDays(int.Parse(this._info.EndTime));
        }
        uiCalculateTime = this.GetOrAddComponent<UI_CalculateTime>();
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_ACTIVITY_CARNIVAL_GET, this);
        // Listener removed in UI_OnDestroy together with the scroll callback.
        UIEventManager.AddListener(UIDefine.Event_UIWelfareCarnival_ReqAward, RequestAward);
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        this.hmScrollView.actionMoveStart -= ScrollDay;
        UIEventManager.RemoveListener(UIDefine.Event_UIWelfareCarnival_ReqAward, RequestAward);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);

        if (GuideMan.isInGuide)
        {
            Day = 1;
        }
        else
        {
            // Day numbers count from the server start date, so the start day is day 1; dates past
            // day 7 show day 7.
            TimeSpan span = DateTime.Today - BeginDay;
            Day = Math.Min(span.Days + 1, 7);//第几天
        }

        // Each page's data is its day number, 1 to 7, and the view jumps to the zero-based page
        // for Day.
        this.hmScrollView.SetDataList(new List<object>() { 1, 2, 3, 4, 5, 6, 7 });
        this.hmScrollView.ResetPosition();
        this.hmScrollView.SkipToIndex(Day - 1);

        // The countdown starts only when it is not already running, with seconds from now to
        // EndDay, e.g. 2.5 days left gives 216000.
        if (!this.uiCalculateTime.IsInvoke())
            this.uiCalculateTime.SetData(this, (this.EndDay - DataBaseSpace.ClientTimeData.GetRealSystemTime()).TotalSeconds, CalculateType.StopWhenDisable);

    }

    private void ScrollDay(int index)
    {
        // The scroll view reports a zero-based page, so page 0 is day 1.
        Day = index + 1;

    }

    /// <summary>
    /// 请求领奖
    /// </summary>
    private void RequestAward(object obj)
    {
        // The event argument has to be a boxed int reward id, or the cast throws.
        int _ccWelfareCarnivalInfoId = (int)obj;
        this.reQuestId = _ccWelfareCarnivalInfoId;
        Msg.CS_ActivitySeven msg = new Msg.CS_ActivitySeven();
        msg.rewardId = this.reQuestId;
        Session.Send(MsgCode.CS_ACTIVITY_CARNIVAL_GET, msg);
        Session.ShowSmallLoading__WhenSendRequestToSever();
    }

    public override void MsgCallBack(Packet pack)
    {
        this._uiWelfareHall.RefreshPromoteState();
        this.hmScrollView.RefreshData();

        this._inventoryinfolist.Clear();
        // The reward list comes from the stored request id, and each pair becomes an item with the
        // pair's value as its count.
        this._carnivalInfo.SetInfo(this.reQuestId);
        for (int i = 0; i < this._carnivalInfo.Reward.Count; i++)
        {
            C_ItemInfo c_ItemInfo = new C_ItemInfo();
            c_ItemInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_ItemInfo(this._carnivalInfo.Reward[i].Key);
            c_ItemInfo.Count = this._carnivalInfo.Reward[i].Value;
            this._inventoryinfolist.Add(c_ItemInfo);
        }
        UIManager.Instance.OpenUi<UI_GetItems>(this._inventoryinfolist);
    }
}
