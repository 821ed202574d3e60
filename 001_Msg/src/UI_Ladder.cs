/*
 * Drives the ladder screen. On open it rebuilds today's fight windows if the day has changed, then
 * starts a countdown to the next window boundary. It fills in the win/loss record, the score and
 * the dan tier from ClientDateBase, and it may jump to the matching-loading view, the shop or the
 * reward boxes depending on the argument. The countdown callbacks and the remaining challenge
 * count decide whether the match button is enabled. Clicks send requests through Session, and
 * MsgCallBack routes the server replies to the reward, rank and loading subviews. The window hides
 * while the team screen is shown and reports its active state to the guide system.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Security;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Msg;


/// <summary>
/// Implements ITeamTransfer so the team screen can hide and restore this window, IGuideIsUiReady
/// for the guide registry, and ICalculateTime to receive the UI_CalculateTime countdown callbacks.
/// </summary>
public class UI_Ladder : UI_Behaviour_Language, IGuideIsUiReady, ITeamTransfer, ICalculateTime
{
    #region Ui

    /// <summary>
    /// Wraps button__matching. The match button's enabled state is set only through this
    /// controller: by CallBack_TimeOut, UpdateTimesUiShow and TryBeginCountDown.
    /// </summary>
    private Tool_UIButtonController toolUiButtonController__mathch = new Tool_UIButtonController();
    private Button button__matching;
    private Button button__team;
    private Button button__ranking;
    private Button button__reward;
    private Button button__exchange;
    private Button button__return;

    private Image image__dan;
    private Image image__dan_num;

    private Text text__record;
    private Text text__times;
    private Text text__score;
    private Text text__spirit_num;
    private Text text__open_time;

    private GameObject go_Ladder_Main;
    private GameObject go_Ladder_bg;

    private UI_Common_reward _uiLadderReward;
    private UI_Ladder_Rank _uiLadderRank;
    private UI_Matching_Loading _uiMatchingLoading;
    private UI_CalculateTime _calculateTime;

    /// <summary>
    /// Today's fight windows, keyed 0..n-1 in schedule order. Each entry holds an absolute date, so
    /// InitPkTimeInfo rebuilds the dictionary when the day changes.
    /// </summary>
    private Dictionary<int, LadderPkTime> ladderPkTimeDic = new Dictionary<int, LadderPkTime>();

    #region ITeam

    /// <summary>
    /// Hides the ladder window while the team screen is in use.
    /// </summary>
    void ITeamTransfer.TransferToTeam()
    {
        CacheGameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the ladder window again when the team screen returns.
    /// </summary>
    void ITeamTransfer.BackToOrign()
    {
        CacheGameObject.SetActive(true);
    }

    string ITeamTransfer.GetTeamTranferUI()
    {
        return typeof(UI_Ladder).Name;
    }

    UI_Enum.Team_TypeEnum ITeamTransfer.GeTeamTypeEnum()
    {
        return UI_Enum.Team_TypeEnum.None;
    }
    #endregion

    #region IGuide
    /// <summary>
    /// Ignores the name: the guide treats this UI as ready whenever its GameObject is active.
    /// </summary>
    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        return CacheGameObject.activeSelf;
    }
    #endregion

    #endregion

    #region Double Check
    /// <summary>
    /// These flags are set from the OnOpenWindow argument and consumed on the next frame. Each is
    /// cleared before its window opens, so one request opens the shop or the reward boxes at most
    /// once.
    /// </summary>
    private bool _isDirectOpen__Shop = false;
    private bool _isDirectOpen__Reward = false;
    /// <summary>
    /// Set by the SC_LADDER_CANCEL_MATCHING reply and read by the delayed send in OpenLadderMatch.
    /// </summary>
    private bool _isCancelMatch = false;
    #endregion

    #region Callback
    void ICalculateTime.CallBack_SyncTime(TimeSpan span)
    {
        // LadderUI1011 is used while inside a window, counting to its end; LadderUI1010 is used
        // otherwise, counting to the next start. %1 receives the remaining span, e.g. 00:59:59.
        var key = isInPkTime ? "LadderUI1011" : "LadderUI1010";
        var content = new StringBuilder(SingletonGeneric<ResMan>.Instance.LoadCSV_Language(key, false, false));
        text__open_time.text = content.Replace("%1", span.ToString()).ToString();
    }

    void ICalculateTime.CallBack_TimeOut()
    {
        // Enables matching if the countdown that just ended was outside a window, and disables it
        // if it was inside one. TryBeginCountDown then recomputes isInPkTime from the clock and
        // arms the next countdown.
        toolUiButtonController__mathch.Set__IsEnable(!isInPkTime);
        isInPkTime = !isInPkTime;
        TryBeginCountDown();
    }
    #endregion

    #region method

    public static string GetLadderTimeText()
    {
        int ladderChallengeTimes = ClientDateBase.Instance().LadderData.ChallengeTimes;
        // A count of 0 or less is wrapped in a red color tag. For example, 0 of 5 gives
        // "<color=#ff1800>0</color>" for %1 and "5" for %2.
        var content = ladderChallengeTimes > 0 ? ladderChallengeTimes.ToString() : "<color=#ff1800>%1</color>".Replace("%1",ladderChallengeTimes.ToString());
        return SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Ladder1001", false, false)
            .Replace("%1", content)
            .Replace("%2", ClientDateBase.Instance().LadderData.MaxChallengeTime.ToString());

    }

    protected override void UI_Awake()
    {
        base.UI_Awake();

        // Registered under the class name; UI_OnDestroy removes the same key.
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Ladder).Name, this);
    }

    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
        RequestGuideSystem(null);
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();

        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Ladder).Name);
    }

    protected override void OnInitWindow()
    {
        isAutoEnable = false;

        #region Init UI
        this.image__dan_num = transform.Find("Main/image__dan/image__dan_num").GetComponent<Image>();
        this.image__dan = transform.Find("Main/image__dan").GetComponent<Image>();
        this.button__matching = transform.Find("Main/button__matching").GetComponent<Button>();
        this.button__team = transform.Find("Main/button__team").GetComponent<Button>();
        this.button__ranking = transform.Find("Main/button__ranking").GetComponent<Button>();
        this.button__reward = transform.Find("Main/button__reward").GetComponent<Button>();
        this.button__exchange = transform.Find("Main/button__exchange").GetComponent<Button>();
        this.button__return = transform.Find("Title/button__return").GetComponent<Button>();
        this.text__record = transform.Find("Main/text__record").GetComponent<Text>();
        this.text__times = transform.Find("Main/text__times").GetComponent<Text>();
        this.text__score = transform.Find("Main/text__score").GetComponent<Text>();
        this.text__open_time = transform.Find("Main/text__open_time").GetComponent<Text>();
        this.text__spirit_num = transform.Find("Main/text__spirit_num").GetComponent<Text>();
        this.go_Ladder_Main = transform.Find("Main").gameObject;
        // go_Ladder_bg resolves to the same Title/button__return object as button__return.
        this.go_Ladder_bg = transform.Find("Title/button__return").gameObject;
        this._uiMatchingLoading = transform.Find("UI_Matching_Loading").GetComponent<UI_Matching_Loading>();
        // Reuses an existing UI_CalculateTime or adds one. TryBeginCountDown arms it with this
        // window as the callback target.
        this._calculateTime = this.GetOrAddComponent<UI_CalculateTime>();

        // All six buttons share OnButtonClick, which dispatches by comparing the clicked
        // GameObject.
        UGUI_EventListener.Get(button__matching.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__team.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__ranking.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__exchange.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__return.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__reward.gameObject).onClick = OnButtonClick;
        _uiLadderReward = transform.Find("Reward").GetComponent<UI_Common_reward>();
        _uiLadderRank = transform.Find("Rank").GetComponent<UI_Ladder_Rank>();

        toolUiButtonController__mathch.Register(button__matching);
        #endregion

        #region Msg
        // Box updates, reward lists, bought challenges and match cancel are registered here; the
        // rank info reply is registered when ranking is requested.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LADDER_BOX_AWARD, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LADDER_BOX_LIST, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LADDER_PAY_COUNT, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LADDER_CANCEL_MATCHING, this);
        #endregion
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        _uiLadderReward.CacheGameObject.SetActive(false);
        _uiLadderRank.CacheGameObject.SetActive(false);

        // Compares the day of year with lastDayOfWeek. That field starts at 0, which no day of
        // year equals, so the first open always builds the schedule.
        var currentDayOfWeek = DataBaseSpace.ClientTimeData.GetRealSystemTime().DayOfYear;
        if (lastDayOfWeek != currentDayOfWeek)
        {
            InitPkTimeInfo();
            lastDayOfWeek = currentDayOfWeek;
        }
        // Runs before the argument is checked, so the countdown and match-button state are set
        // even when the window opens straight into matching loading.
        TryBeginCountDown();
        if (objects != null && objects.Length > 0)
        {
            // A fight-enter packet shows the matching-loading view with that packet and skips the
            // rest of the screen setup.
            var targetObj1 = objects[0] as S_Fight_Enter;
            if (targetObj1 != null)
            {
                _uiMatchingLoading.OpenWindow(targetObj1);
                return;
            }

            // Otherwise objects[0] must be a boxed int: 1 queues the shop, 2 queues the reward
            // boxes, and -1 clears both. Any other value leaves the flags as they were.
            var targetObj = (int)objects[0];
            if (targetObj == 1)
            {
                _isDirectOpen__Shop = true;
            }
            else if (targetObj == 2)
            {
                _isDirectOpen__Reward = true;
            }
            else if (targetObj == -1)
            {
                _isDirectOpen__Shop = false;
                _isDirectOpen__Reward = false;
            }
        }

        _uiMatchingLoading.CacheGameObject.SetActive(false);
        this.button__return.gameObject.SetActive(true);
        this.go_Ladder_Main.SetActive(true);

        int winCount = ClientDateBase.Instance().PlayerInfoData.LadderWin;
        int loseCount = ClientDateBase.Instance().PlayerInfoData.LadderLose;
        int ladderScore = ClientDateBase.Instance().PlayerInfoData.Ladder__socre;

        // %1 is the win count and %2 the loss count.
        String winOrLose = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Ladder1002", false, false).Replace("%1", winCount.ToString()).Replace("%2", loseCount.ToString());

        this.text__record.text = winOrLose;

        this.text__score.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Ladder1009", false, false).Replace("%1", ladderScore.ToString());

        C_Common__Reward rewardItem = null;
        // Scans from the last entry down and stops at the first tier whose MaxScore is at least
        // the score. If the score exceeds every MaxScore, the tier with the highest MaxScore is used.
        for (int i = ClientDateBase.Instance().LadderData.LadderDanRewardList.Count - 1; i >= 0; i--)
        {
            // Example: with MaxScore values 3000, 2000 and 1000 in list order and a score of 1500,
            // i=2 (1000) fails and i=1 (2000) matches.
            if (ladderScore <= ClientDateBase.Instance().LadderData.LadderDanRewardList[i].MaxScore)
            {
                rewardItem = ClientDateBase.Instance().LadderData.LadderDanRewardList[i];
                // The chosen tier's Id is stored in LadderData.rankID, both here and in the
                // fallback below.
                ClientDateBase.Instance().LadderData.rankID = rewardItem.Id;
                break;
            }

        }

        if (rewardItem == null)
        {
            // Example: with the same three tiers and a score of 5000, no tier matched above, so
            // this keeps the 3000 tier.
            foreach (var item in ClientDateBase.Instance().LadderData.LadderDanRewardList)
            {
                if (rewardItem == null || item.MaxScore > rewardItem.MaxScore)
                {
                    rewardItem = item;
                }
            }
            if (rewardItem != null)
            {
                ClientDateBase.Instance().LadderData.rankID = rewardItem.Id;
            }
        }

        // Both badge sprites come from the ArenaDan folder, named by the tier's Dan and DanNum
        // values.
        image__dan.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite("ArenaDan/" + rewardItem.Dan);
        image__dan_num.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite("ArenaDan/" + rewardItem.DanNum);

        // Runs after TryBeginCountDown, so at open the match button is enabled only when a
        // challenge remains and a window is open.
        UpdateTimesUiShow();

        // Deferred to the next frame. The pending flags set above are cleared before each window
        // opens.
        DelayHelper.NextFrameDo(() => 
        {
            // open double check -> shop
            if (_isDirectOpen__Shop)
            {
                _isDirectOpen__Shop = false;
                OpenUiShop();
            }

            if (_isDirectOpen__Reward)
            {
                _isDirectOpen__Reward = false;
                OpenUiReward();
            }
        });
        Logic_Main.Ui_main.ActiveUi_Dicrect(this, () => { Logic_Main.Instance.CloseTownLoadingIfNeed(UI_Enum.ScenceTransferStateEnum.Ladder); });
    }

    void OnButtonClick(GameObject go)
    {
        if (go == button__matching.gameObject)
        {
            OpenLadderMatch();
        }
        else if (go == button__team.gameObject)
        {
            OpenTeam();
        }
        else if (go == button__ranking.gameObject)
        {
            OpenUiRank(null);
        }
        else if (go == button__reward.gameObject)
        {
            OpenUiReward();
        }
        else if (go == button__exchange.gameObject)
        {
            OpenUiShop();
        }
        else if (go == button__return.gameObject)
        {
            UIManager.Instance.CloseUi<UI_Ladder>(false, true);
        }
    }

    /// <summary>
    /// Asks CanRequestRankDataFromSever(2) whether to request fresh data. Either way, the rank
    /// panel opens at once with cached data, and a later SC_RANK_INFO reply reopens it to refresh
    /// if it is still active.
    /// </summary>
    void OpenUiRank(object obj)
    {
        bool canRequest = ClientDateBase.Instance()._totalRankData.CanRequestRankDataFromSever(2);
        if (canRequest)
        {
            // The SC_RANK_INFO callback is added only here, when a request is actually sent.
            SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_RANK_INFO, this);
            var pkg = new CS_RankInfo();
            pkg.rankId = Client_Define.Rank__LadderID;
            Session.Send(MsgCode.CS_RANK_INFO, pkg);
        }

        _uiLadderRank.OpenWindow();
    }

    void OpenUiShop()
    {
        UINewManager.OpenWindow<UI_Shop>(102);
    }

    void OpenUiReward()
    {
        // The reward panel itself opens only when the SC_LADDER_BOX_LIST reply arrives in
        // MsgCallBack.
        Session.ShowSmallLoading__WhenSendRequestToSever();
        Session.Send(MsgCode.CS_LADDER_BOX_LIST, null);
    }

    void OpenTeam()
    {
        // Passes this window as the ITeamTransfer that the team screen hides and later restores.
        UI_Team.UiTeamTransfer_Begin(this);
    }

    void OpenLadderMatch()
    {
        // Returns without action while the match button component is disabled.
        if (!button__matching.enabled)
        {
            return;
        }

        go_Ladder_bg.SetActive(false);
        button__return.gameObject.SetActive(false);
        go_Ladder_Main.SetActive(false);
        _uiMatchingLoading.CacheGameObject.SetActive(true);

        _isCancelMatch = false;

        // Waits 3 seconds before sending CS_LADDER_MATCHING. A cancel reply during the wait sets
        // _isCancelMatch, and the send is skipped and the flag consumed. A cancel after the send
        // leaves the flag set until the next OpenLadderMatch clears it.
        DelayHelper.DelayDo(3f, () => 
        {
            if (_isCancelMatch)
            {
                _isCancelMatch = false;
                return;
            }

            Session.Send(MsgCode.CS_LADDER_MATCHING, null);
        });
    }

    /// <summary>
    /// Day of year at which ladderPkTimeDic was last built; 0 until the first OnOpenWindow.
    /// </summary>
    private int lastDayOfWeek;
    public override void MsgCallBack(Packet pack)
    {
        switch (pack.Code)
        {
            case MsgCode.SC_LADDER_BOX_LIST:
                // Opens the reward panel with LadderData's dan tier list and the argument 2.
                _uiLadderReward.OpenWindow(ClientDateBase.Instance().LadderData.LadderDanRewardList, 2);
                break;
            case MsgCode.SC_LADDER_BOX_AWARD:
                // A claimed box reply refreshes the box states in the reward panel.
                _uiLadderReward.RefreshBox();
                break;
            case MsgCode.SC_LADDER_PAY_COUNT:
                // A bought-challenge reply refreshes the challenge text and the match button.
                UpdateTimesUiShow();
                break;
            case MsgCode.SC_RANK_INFO:
                // The rank panel is reopened to show the new data only if it is still visible.
                if (_uiLadderRank.isActiveAndEnabled)
                {
                    _uiLadderRank.OpenWindow();
                }
                break;

            case MsgCode.SC_LADDER_CANCEL_MATCHING:
                _isCancelMatch = true;
                break;
        }
    }
    #endregion

    #region language
    private Text Text__Language_TopTitle;
    private Text Text__Language_Rank;

    private Text Text__Language_Reward;
    private Text Text__Language_Match;
    private Text Text__Language_Shop;
    private Text Text__Language_Team;

    /// <summary>
    /// Reads the button fields, so it depends on OnInitWindow having assigned them first.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        Text__Language_TopTitle = base.transform.Find("Title/text__title").GetComponent<Text>();
        Text__Language_Rank = this.button__ranking.transform.Find("text__report").GetComponent<Text>();

        this.Text__Language_Reward = this.button__reward.transform.Find("text__reward").GetComponent<Text>();

        this.Text__Language_Match = this.button__matching.transform.Find("text__matching").GetComponent<Text>();

        this.Text__Language_Shop = this.button__exchange.transform.Find("text__shop").GetComponent<Text>();

        this.Text__Language_Team = this.button__team.transform.Find("text__team").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();

        this.SetLanguageImage(Text__Language_TopTitle, "CommonUI1014", false);

        this.SetLanguageImage(Text__Language_Rank, "LadderUI1001", false);

        this.SetLanguageImage(Text__Language_Reward, "CommonUI1029", false);
        this.SetLanguageImage(Text__Language_Match, "LadderUI1003", false);
        this.SetLanguageImage(Text__Language_Shop, "LadderUI1002", false);
        this.SetLanguageImage(Text__Language_Team, "CommonUI1030", false);

        // %1 is filled with the fixed value "2".
        this.text__spirit_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Ladder1010", false, false).Replace("%1","2");
    }
    #endregion

    #region 竞技场时间
    /// <summary>
    /// Requires both remaining challenges and an open window. TryBeginCountDown and
    /// CallBack_TimeOut set the button from the window state alone.
    /// </summary>
    private void UpdateTimesUiShow()
    {
        text__times.text = GetLadderTimeText();
        toolUiButtonController__mathch.Set__IsEnable(ClientDateBase.Instance().LadderData.ChallengeTimes > 0 && isInPkTime);
    }

    /// <summary>
    /// Start and end of one fight window as absolute times for today; read-only after construction.
    /// </summary>
    private struct LadderPkTime
    {
        private DateTime begin;
        private DateTime end;
        public LadderPkTime(DateTime begin, DateTime end)
        {
            this.begin = begin;
            this.end = end;
        }

        public DateTime Begin
        {
            get
            {
                return begin;
            }
        }

        public DateTime End
        {
            get
            {
                return end;
            }
        }
    }

    /// <summary>
    /// Selects which boundary GetTargetBegiTime searches for.
    /// </summary>
    private enum TimeType
    {
        Begin = 0,
        End = 1
    }

    private void InitPkTimeInfo()
    {
        ladderPkTimeDic.Clear();
        // Three windows, each "start-end", separated by '|'. ConvertTodayHour anchors every time
        // to today's date, so the entries hold only for the day they are built.
        string pkTimeStr = "11:00:00-13:00:00|17:00:00-19:00:00|21:00:00-23:00:00";
        string[] pkperiodic = pkTimeStr.Split('|');
        for (int i = 0; i < pkperiodic.Length; i++)
        {
            string[] time = pkperiodic[i].Split('-');
            DateTime begin = DataBaseSpace.ClientTimeData.ConvertTodayHour(time[0]);
            DateTime end = DataBaseSpace.ClientTimeData.ConvertTodayHour(time[1]);

            // Keys are 0, 1, 2 in schedule order.
            ladderPkTimeDic.Add(i, new LadderPkTime(begin, end));
        }
    }

    private bool IsOnLadderPkTime()
    {
        DateTime realTime = DataBaseSpace.ClientTimeData.GetRealSystemTime();
        foreach (var item in ladderPkTimeDic.Values)
        {
            int beginResult = DateTime.Compare(realTime, item.Begin);
            int endResult = DateTime.Compare(realTime, item.End);
            // Windows are half-open: at 11:00:00 the first window counts, and at 13:00:00 exactly
            // it no longer does.
            if (beginResult >= 0 && endResult < 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the first Begin or End, in list order, that is still in the future. After the last
    /// window of the day nothing qualifies, so it logs an error and returns default(DateTime); the
    /// countdown is then not started.
    /// </summary>
    private DateTime GetTargetBegiTime(TimeType type)
    {
        DateTime realTime = DataBaseSpace.ClientTimeData.GetRealSystemTime();
        foreach (var item in ladderPkTimeDic.Values)
        {
            DateTime compareTime;
            switch (type)
            {
                case TimeType.Begin:
                    compareTime = item.Begin;
                    break;
                case TimeType.End:
                    compareTime = item.End;
                    break;
                default:
                    compareTime = new DateTime();
                    break;
            }

            var dt = DateTime.Compare(realTime, compareTime);
            // Examples: at 12:00 with End, 13:00 is returned; at 14:00 with Begin, 11:00 is
            // already past, so 17:00 is returned.
            if (dt < 0)
            {
                return compareTime;
            }

        }

        Logger.LogError(String.Format("Can't Find Right Targrt Time To CountDown"));
        return new DateTime();
    }

    /// <summary>
    /// Written by TryBeginCountDown and CallBack_TimeOut; read by the sync text and
    /// UpdateTimesUiShow.
    /// </summary>
    private bool isInPkTime;

    private void TryBeginCountDown()
    {
        // Example: at 12:00 the clock is inside the first window, so the target is its End at
        // 13:00 and the wait is 3600 seconds.
        isInPkTime = IsOnLadderPkTime();
        TimeType type = isInPkTime ? TimeType.End : TimeType.Begin;
        var second = GetTargetBegiTime(type) - DataBaseSpace.ClientTimeData.GetRealSystemTime();
        // UI_CalculateTime counts whole seconds, so the span is rounded up and the timeout lands
        // on or after the boundary.
        double wait = Math.Ceiling(second.TotalSeconds);
        if (wait > 0)
        {
            _calculateTime.SetData(this, wait, CalculateType.StopWhenDisable);
        }
        // Sets the button from the window state only. In OnOpenWindow, UpdateTimesUiShow runs
        // afterwards and adds the challenge-count check.
        toolUiButtonController__mathch.Set__IsEnable(isInPkTime);
    }
    #endregion
}
