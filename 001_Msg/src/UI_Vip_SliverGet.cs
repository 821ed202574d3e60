/*
 * Runs a VIP popup where the player spends a free or paid use on the money tree to get silver,
 * showing remaining uses, the diamond cost and a countdown. OnInitWindow caches the widgets and
 * registers for the SC_VIP_MONEY_TREE reply. OnOpenWindow registers for SC_VIP_MONEY_TREE_INFO and
 * sends the matching request, and each reply runs MsgCallBack, which redraws through
 * UpdateShowInfo. The countdown is the shared field time, reduced once a second by calculateTime
 * through InvokeRepeating. totalUsedTimes is set in UpdateShowInfo and read by MsgCallBack before
 * it is recomputed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DataBaseSpace;

/// <summary>
/// 购买金券
/// </summary>
public class UI_Vip_SliverGet : UI_Behaviour_Language
{


    private Text Text_MammonTime;
    private Text Text_Language_TopTitle;
    private Text Text_Language_Mammon;
    private Text Text_Language_button;
    private Slider slider__mammon_value;
    private Button button__close;
    private Button button__diamondget;
    private Text text__times;
    private Text text__cost_value;
    private Text Text_cost;
    private GameObject gameObject__SilverCost;

    /// <summary>
    /// True when OnOpenWindow received no arguments; it picks the closing path in OnClick and stops
    /// MsgCallBack from activating the GameObject.
    /// </summary>
    private bool isDirectOpen;//是否直接打开界面
    private Tool_UIButtonController _toolUiButtonController = new Tool_UIButtonController();

    /// <summary>
    /// Countdown seconds taken as the absolute value of GodGiveTime; calculateTime lowers it by one
    /// per tick and holds it at zero.
    /// </summary>
    private int time;

    /// <summary>
    /// Free plus paid uses; MsgCallBack compares it with zero before UpdateShowInfo refreshes it,
    /// so there it still holds the count from the previous refresh.
    /// </summary>
    private int totalUsedTimes;//已用总次数
    private ToolTextColour toolTextColour = new ToolTextColour();
    protected override void UI_OnEnable()
    {
        this.InitWindow();
        // A zero GodGiveTime means no countdown, so the label is hidden; otherwise the first tick
        // runs at once and then every second.
        if (ClientDateBase.Instance()._VipData.GodGiveTime != 0)
        {
            time = Mathf.Abs(ClientDateBase.Instance()._VipData.GodGiveTime);
            InvokeRepeating("calculateTime", 0, 1);
        }
        else
        {
            this.Text_MammonTime.enabled = false;
        }
        base.UI_OnEnable();
    }
    protected override void UI_OnDisable()
    {
        // Stops the repeating tick; UI_OnEnable starts it again from the stored GodGiveTime.
        this.CancelInvoke("calculateTime");
    }
    void calculateTime()
    {
        this.Text_MammonTime.enabled = true;

        // The span is built before the decrement, so the label shows the value before this tick,
        // e.g. time 3725 shows 01:02:05 and leaves 3724.
        TimeSpan surplus = new TimeSpan(0, 0, 0, time);
        time--;

        // Clamping keeps time at zero, so later ticks keep showing 00:00:00 rather than a negative
        // span.
        if (time <= 0)
        {
            time = 0;
        }
        string m_playerGodOver = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Vip1011", false, false).Replace("%1", surplus.Hours.ToString("00") + ":" + surplus.Minutes.ToString("00") + ":" + surplus.Seconds.ToString("00"));
        this.Text_MammonTime.text = m_playerGodOver;

    }
    private void OnClick(GameObject go)
    {
        if (go == button__diamondget.gameObject)
        {
            // The enabled flag is driven by _toolUiButtonController, which UpdateShowInfo disables
            // once every daily use is spent, so clicks then send nothing.
            if (this.button__diamondget.enabled)
            {



                Session.Send(MsgCode.CS_VIP_MONEY_TREE);
                Session.ShowSmallLoading__WhenSendRequestToSever();
                this.msgCallBack__doNotCheckUi = false;
            }


        }
        else if (go == button__close.gameObject)
        {
            // A direct open closes through UIManager; an open from another window closes back to
            // its parent and broadcasts a refresh event for it.
            if (isDirectOpen)
            {
                UIManager.Instance.CloseUi<UI_Vip_SliverGet>(false, true);
            }
            else
            {
                this.CloseWindow(reDisplayFather: true);
                UIEventManager.DispatchEvent(UIDefine.Event_UiSliverGet_RefreshAfterQuit, null);
            }

        }
    }

    public override UIOpenWayTypeEnum GetUiType()
    {
        return UIOpenWayTypeEnum.Pop;
    }


    protected override void OnInitWindow()
    {
        this.isAutoEnable = false;

        this.Text_MammonTime = base.transform.Find("Text_MammonTime").GetComponent<Text>();
        this.Text_cost = base.transform.Find("SilverCost/Text_cost").GetComponent<Text>();
        this.button__close = base.transform.Find("button__close").GetComponent<Button>();
        this.button__diamondget = base.transform.Find("button__silverget").GetComponent<Button>();
        this.slider__mammon_value = base.transform.Find("slider__mammon_value").GetComponent<Slider>();
        this.text__times = base.transform.Find("text__times").GetComponent<Text>();
        this.text__cost_value = base.transform.Find("SilverCost/text__cost_value").GetComponent<Text>();
        this.gameObject__SilverCost = base.transform.Find("SilverCost").gameObject;

        // Registration lets UpdateShowInfo switch this button through the controller's SetEnable
        // and SetDisable.
        _toolUiButtonController.Register(this.button__diamondget);


        toolTextColour.Register(this.text__cost_value);
        // Seeds the countdown at init; UI_OnEnable and MsgCallBack set it again before each run of
        // the tick.
        time = Mathf.Abs(ClientDateBase.Instance()._VipData.GodGiveTime);

        UGUI_EventListener.Get(this.button__close.gameObject).onClick = this.OnClick;
        UGUI_EventListener.Get(this.button__diamondget.gameObject).onClick = this.OnClick;

        // The money tree reply is registered once at init, while the info reply is registered on
        // every open.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_VIP_MONEY_TREE, this);

    }

    protected override void OnOpenWindow(params object[] objects)
    {
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_VIP_MONEY_TREE_INFO, this);
        Session.Send(MsgCode.CS_VIP_MONEY_TREE_INFO);
        this.msgCallBack__doNotCheckUi = true;
        // Null or empty arguments mark a direct open; a caller that passes any argument gets the
        // close-to-parent path.
        this.isDirectOpen = objects == null || objects.Length == 0;
        // Moving the window to the last sibling makes UGUI draw it above its siblings.
        this.CacheTransform.SetAsLastSibling();

        if (isDirectOpen)
        {
            Logic_Main.Ui_main.ActiveUI_AfterTween(this);
        }
    }

    protected override void OnCloseWindow(bool arg = true)
    {


        base.OnCloseWindow(arg);
        // Cleared so the next OnOpenWindow decides the open mode again from its own arguments.
        isDirectOpen = false;
    }

    private void UpdateShowInfo()
    {
        //text配置表里获取

        string m_playertimes = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Vip1008", false, false);//免费次数
        string m_playertimestop = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Vip1012", false, false);

        // The slider runs 0 to 1, so GodGiveNum is taken as a percentage, e.g. 40 fills it to 0.4.
        slider__mammon_value.value = ClientDateBase.Instance()._VipData.GodGiveNum / 100f;

        VipLevelInfo vipPlayerNeedLevelInfo = ClientDateBase.Instance()._VipData.PlayerCurrentVipLevelInfo;
        VipLevelInfo vipNeedLevelInfo0 = SingletonGeneric<ResMan>.Instance.LoadCSV_VipLevelInfo(0);

        int dayFreeMaxTimes = vipPlayerNeedLevelInfo.FreeMoneyTree;//每天最大能免费次数
        int dayPaidMaxTimes = vipPlayerNeedLevelInfo.PayMoneyTree;//每天最大能付费次数

        // Above VIP level 0 the level-0 quota is subtracted from the shown maximum, e.g. a level
        // granting 5 free uses with level 0 granting 2 shows 3; at level 0 or below the full value
        // is shown.
        int todayFreeMaxTimes = ClientDateBase.Instance()._VipData.VipLv <= 0 ? dayFreeMaxTimes : (dayFreeMaxTimes - vipNeedLevelInfo0.FreeMoneyTree);
        int todayFreePaidTimes = ClientDateBase.Instance()._VipData.VipLv <= 0 ? dayPaidMaxTimes : (dayPaidMaxTimes - vipNeedLevelInfo0.PayMoneyTree);

        int surplusFreeTimes = ClientDateBase.Instance()._VipData.GetRemainMoneyTreeFreenTimes();//剩余免费次数
        int usedPaidTimes = ClientDateBase.Instance()._VipData.MoneyTreePayNum;//已经使用付费次数
        totalUsedTimes = ClientDateBase.Instance()._VipData.MoneyTreeFreeNum + usedPaidTimes;//总共用了的次数；
        text__times.text = m_playertimes.Replace("%1", surplusFreeTimes.ToString()).Replace("%2", todayFreeMaxTimes.ToString());

        // While free uses remain the cost panel is hidden and the free-use text stays; otherwise
        // that text is replaced with the remaining paid uses and the cost is shown.
        bool isHaveFreeTimes = surplusFreeTimes > 0;
        gameObject__SilverCost.SetActive(!isHaveFreeTimes);
        if (!isHaveFreeTimes)
        {
            text__times.text = m_playertimestop.Replace("%1", (dayPaidMaxTimes - usedPaidTimes).ToString()).Replace("%2", todayFreePaidTimes.ToString());

            int  noFreeMax =SingletonGeneric<ResMan>.Instance.LoadCSV_MoneyTree_NoFreeMaxTimes();
            // The next paid attempt number is used as the price row, capped at the table maximum,
            // e.g. with a cap of 10, 3 used paid uses price attempt 4 and 10 used price attempt
            // 10.
            int costTimes = usedPaidTimes < noFreeMax? usedPaidTimes + 1: noFreeMax;
            int costDiamond = SingletonGeneric<ResMan>.Instance.LoadCSV_VipMoneyTreeInfo(2, costTimes).MoneyTreeCost;
            text__cost_value.text = costDiamond.ToString();
            
            // Passes the price and the player's diamond balance to the colour helper registered on
            // text__cost_value.
            toolTextColour.changedTextColor(costDiamond, ClientDateBase.Instance().CurrencyData.Diamond); 
        }

        // All uses spent when free plus paid maximums are reached, e.g. 3 + 5 = 8 used uses; the
        // button is disabled and the cost panel hidden even if the paid branch above showed it.
        if (totalUsedTimes >= (dayPaidMaxTimes + dayFreeMaxTimes))//用光了
        {
            this._toolUiButtonController.SetDisable();
            gameObject__SilverCost.SetActive(false);
        }
        else
        {


            this._toolUiButtonController.SetEnable();
        }


    }

    public override void MsgCallBack(Packet pack)
    {
        short id = pack.Code;

        // The info reply needs no parsing here; like every reply it falls through to
        // UpdateShowInfo below.
        if (id == MsgCode.SC_VIP_MONEY_TREE_INFO)
        {

        }
        else if (id == MsgCode.SC_VIP_MONEY_TREE)
        {
            Msg.SC_VipMoneyTree response = pack.ReadProtobuf<Msg.SC_VipMoneyTree>();

            // The base coin popup shows at once; any bonus godCoin gets a second popup one second
            // later so the two do not open together.
            UIManager.Instance.OpenUi<UI_GetCoin>((int)CurrencyEnum.Sliver, response.coin);


            if (response.godCoin != 0)
            {



                DelayHelper.DelayDo(1f, () =>
                {

                    UIManager.Instance.OpenUi<UI_GetCoin>((int)CurrencyEnum.Sliver, response.godCoin);
                });

            }
            // Starts the countdown from the reply only on the first use shown and when no
            // countdown was running, so UI_OnEnable has not already started the tick.
            if (totalUsedTimes == 0 && ClientDateBase.Instance()._VipData.GodGiveTime==0)
            {
                ClientDateBase.Instance()._VipData.Update_VipActivityDate(DataBaseSpace.VipData.VipActivityEnum.godGiveTime, response.godGiveTime);
                time = Mathf.Abs(ClientDateBase.Instance()._VipData.GodGiveTime);
                InvokeRepeating("calculateTime", 0, 1);
            }


        }

        // Both replies redraw the counts; a window opened from another window becomes visible only
        // here, after its data has arrived.
        this.UpdateShowInfo();
        if (!isDirectOpen)
            this.CacheGameObject.SetActive(true);


    }

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        this.Text_Language_TopTitle = this.transform.Find("Title/text__title").GetComponent<Text>();
        this.Text_Language_Mammon = this.transform.Find("text__mammon").GetComponent<Text>();
        this.Text_Language_button = this.transform.Find("button__silverget/text__silverget").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        // Each label text is looked up by its language key.
        SetLanguageImage(this.Text_Language_TopTitle, "VIipUI1007");
        SetLanguageImage(this.Text_Language_Mammon, "VIipUI1009");
        SetLanguageImage(this.Text_Language_button, "VIipUI1008");
        SetLanguageImage(this.Text_cost, "Vip1009");

    }
}
