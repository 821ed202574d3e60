/*
 * Drives the arena main screen. On open it hides its child panels and fills the player's own rank,
 * score, challenge count, dan badge, power and team from ClientDateBase. It then loads the arena
 * ranking into a dynamic scroll, and on the next frame it may jump straight into the reward or
 * shop panel. Challenging is a round trip: a click sends CS_ARENA_LOCAL_OPPONENT_INFO, and the
 * matching SC reply, handled in MsgCallBack, opens the opponent picker and raises a static flag
 * that the guide system reads. The screen also observes team changes, and it hides itself while
 * the team editor is open, refreshing its own info when control comes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_Arena : UI_Behaviour_Language, IGuideIsUiReady,UI_Interface.ITeamArraryObserver,ITeamTransfer
{

    #region 控件成员

    [Tooltip("基础控件")]
    private Button button__shop;
    private Button button__report;
    private Button button__team;
    private Button button__challenge;
    private Button button__reward;
    private Button button__return;
    private Text text__times;
    private Text text__ownrank;
    private Text text__score;
    private Text text__spirit_num;
    private Image image__dan;
    private Image image__dan_num;
    private Image[] image__powers;
    /// <summary>
    /// Wraps button__challenge after it is registered in OnInitWindow; UpdateSelf_ChanllengeInfo
    /// and UpdateTimesUiShow switch the button on or off through this controller.
    /// </summary>
    private Tool_UIButtonController toolUiButtonController__chanllenge = new Tool_UIButtonController();

    #endregion

    #region 继承方法
    /// <summary>
    /// The team editor takes over here, and the arena only hides itself rather than closing, so its
    /// state is kept until BackToOrign.
    /// </summary>
    void ITeamTransfer.TransferToTeam()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Reactivates and re-reads own info, since the line-up and power may have changed while the
    /// team editor was open.
    /// </summary>
    void ITeamTransfer.BackToOrign()
    {
        gameObject.SetActive(true);
        UpdateSelfInfo();
    }
    string ITeamTransfer.GetTeamTranferUI()
    {
        return typeof(UI_Arena).Name;
    }
    UI_Enum.Team_TypeEnum ITeamTransfer.GeTeamTypeEnum()
    {
        return UI_Enum.Team_TypeEnum.None;
    }
    /// <summary>
    /// Observer hook reached through TeamData, which UI_Awake adds this screen to; it keeps the
    /// team row and power in step with team edits.
    /// </summary>
    void UI_Interface.ITeamArraryObserver.Invoke()
    {
        UpdateSelfInfo();
    }
    #endregion

    #region 静态方法
    #region GuideSystem
    /// <summary>
    /// Static so it can be read without an instance. It becomes true when the opponent reply
    /// arrives and is cleared only by SetChooseOpponenStateFalse, so it outlives closing and
    /// reopening the screen.
    /// </summary>
    static bool _isChooseOpponentOk_GuideSystem = false;
    /// <summary>
    /// Ignores the step name and reports ready whenever this screen's GameObject is active.
    /// </summary>
    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        return CacheGameObject.activeSelf;
    }
    #endregion
    /// <summary>
    /// Fills the Arena1003 template, with %1 as the remaining challenge count and %2 as the
    /// maximum. With 3 left of 5, the text gets "3" and "5". When the count is 0 or below, the
    /// number is wrapped in a rich-text color tag.
    /// </summary>
    public static string GetArenaTimeText()
    {
       int rank = ClientDateBase.Instance().ArenaData.ChallengeTimes;
       string textNum = rank > 0 ? (rank.ToString()) : "<color=#ff1800>%1</color>".Replace("%1",rank.ToString());
        return  SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Arena1003").Replace("%1", textNum).Replace("%2", ClientDateBase.Instance().ArenaData.MaxChallengeTimes.ToString());
    }
    public static bool IsChooseOpponentOkGuideSystem
    {
        get { return _isChooseOpponentOk_GuideSystem; }
    }
    public static void SetChooseOpponenStateFalse()
    {
        _isChooseOpponentOk_GuideSystem = false;
    }
    #endregion

    #region 辅助方法

    /// <summary>
    /// One click handler is shared by all six buttons and dispatches by comparing the clicked
    /// GameObject with each button's; the return button closes this screen through UIManager.
    /// </summary>
    void OnClick(GameObject go)
    {
        if(go == button__reward.gameObject)
        {
            OpenUiReward(null);
        }
        else if(go == button__challenge.gameObject)
        {
            OpenUiChallenge(null);
        }
        else if(go == button__report.gameObject)
        {
            OpenUiReport(null);
        }
        else if(go == button__shop.gameObject)
        {
            OpenShop();
        }
        else if(go == button__team.gameObject)
        {
            OpenTeam(null);
        }
        else if (go == button__return.gameObject)
        {
            UIManager.Instance.CloseUi<UI_Arena>(false, true);
        }
    }
    void OpenUiReward(object obj)
    {
        UiCommonReward.OpenWindow(ClientDateBase.Instance().ArenaData.ArenaDanRewardList, 1);
    }
    /// <summary>
    /// Returns silently while the Button component is disabled. Otherwise it shows the small
    /// loading indicator and asks the server for opponents; the picker is opened later in
    /// MsgCallBack, not here.
    /// </summary>
    void OpenUiChallenge(object obj)
    {
        if (!button__challenge.enabled)
        {
            return;
        }
        Session.ShowSmallLoading__WhenSendRequestToSever();
        Session.Send(MsgCode.CS_ARENA_LOCAL_OPPONENT_INFO, null);
    }
    void OpenUiReport(object obj)
    {
        // With an empty battle log, it shows the Arena1011 tip instead of opening the report.
        if(ClientDateBase.Instance().ArenaData.ArenaBattleLogInfoList.Count <= 0)
        {
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Arena1011"));
                return;
        }
        uiArenaReport.OpenWindow();
    }
    void OpenTeam(object obj)
    {
        // Passes this screen to UI_Team as the ITeamTransfer origin.
        UI_Team.UiTeamTransfer_Begin(this);
    }
    void OpenShop()
    {
        UINewManager.OpenWindow<UI_Shop>(102);
    }
    #endregion

    #region Unity触发方法

    protected override void UI_Awake()
    {
        base.UI_Awake();
        // Both registrations are undone in UI_OnDestroy. The guide registry is keyed by the class
        // name, so both calls must use the same string.
        ClientDateBase.Instance().TeamData.Add(this);
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Arena).Name, this);
    }

    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
        // Re-checks guide readiness each time the screen becomes active, since IsGuideSystemReady
        // depends on the active state.
        RequestGuideSystem();
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientDateBase.Instance().TeamData.Remove(this);
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Arena).Name);
    }
    #endregion

    #region UI_Interface 接口继承方法

    protected override void OnInitWindow()
    {
        // isAutoEnable is cleared here; OnOpenWindow ends by activating the screen through
        // Logic_Main.Ui_main.ActiveUi_Dicrect.
        isAutoEnable = false;
        // Every path must match the prefab hierarchy, because a missing node makes Find return
        // null and the following GetComponent call throw.
        uiArenaChooseOpponent = transform.Find("ChooseOpponent").GetComponent<UI_Arena_chooseOpponent>();
        uiArenaReport = transform.Find("Report").GetComponent<UI_Arena_report>();
        UiCommonReward = transform.Find("Reward").GetComponent<UI_Common_reward>();
        image__dan = transform.Find("Arena/RoleInfo/image__dan").GetComponent<Image>();
        image__dan_num = transform.Find("Arena/RoleInfo/image__dan/image__dan_num").GetComponent<Image>();
        // includeInactive is true, so hidden digit images are collected too and UpdatePowerShow
        // sees every slot.
        image__powers = transform.Find("Arena/RoleInfo/FightingForce").GetComponentsInChildren<Image>(true);
        button__challenge = transform.Find("Arena/button__challenge").GetComponent<Button>();
        button__report = transform.Find("Arena/button__report").GetComponent<Button>();
        button__reward = transform.Find("Arena/button__reward").GetComponent<Button>();
        button__shop = transform.Find("Arena/button__shop").GetComponent<Button>();
        button__team = transform.Find("Arena/button__team").GetComponent<Button>();
        button__return = transform.Find("Title/button__return").GetComponent<Button>();
        text__times = transform.Find("Arena/text__times").GetComponent<Text>();
        text__score = transform.Find("Arena/RoleInfo/text__score").GetComponent<Text>();
        text__ownrank = transform.Find("Arena/RoleInfo/text__ownrank").GetComponent<Text>();
        text__spirit_num = transform.Find("Arena/text__spirit_num").GetComponent<Text>();
        // Holds one controller per team slot. UpdateSelf_TeamInfo indexes this array by hero
        // position, so it needs at least as many entries as the team list returns.
        uiArenaRoleInfoHeroControllerArrary = transform.Find("Arena/RoleInfo/ScrollRect_HeroList/HeroList").GetComponentsInChildren<UI_Arena_RoleInfo_HeroController>(true);
        uiArenaScroll = transform.Find("Arena/Ranking/ScrollRect_RankList").GetComponent<UI_Common_DynamicScroll>();
        mScrollRect = transform.Find("Arena/Ranking/ScrollRect_RankList").GetComponent<ScrollRect>();
        toolUiButtonController__chanllenge.Register(button__challenge);

        UGUI_EventListener.Get(button__shop.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__reward.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__team.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__challenge.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__report.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__return.gameObject).onClick = OnClick;
        // Subscribes to the two server replies that MsgCallBack handles.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_ARENA_LOCAL_OPPONENT_INFO, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_ARENA_LOCAL_PAY_COUNT, this);
    }

    #endregion


    #region  游戏逻辑
    UI_Arena_chooseOpponent uiArenaChooseOpponent;
    UI_Arena_report uiArenaReport;
    UI_Common_reward UiCommonReward;
    UI_Common_DynamicScroll uiArenaScroll;
    ScrollRect mScrollRect;
    UI_Arena_RoleInfo_HeroController[] uiArenaRoleInfoHeroControllerArrary;
    /// <summary>
    /// Set from the open arguments and consumed one frame later by TransferToChildUiIfNeed, which
    /// clears each flag when it opens that flag's panel.
    /// </summary>
    bool _isDirectOpen__Reward = false;
    bool _isDirectOpen__Gemthomas = false;
    protected override void OnOpenWindow(params object[] objects)
    {
        if(objects != null && objects.Length > 0)
        {
            // The first argument must be a boxed int, or the cast throws InvalidCastException. A
            // value of 1 queues the shop, 2 queues the reward panel and -1 clears both; any other
            // value keeps whatever was already queued.
            int openType = (int)objects[0];
            if(openType == 1)
            {
                _isDirectOpen__Gemthomas = true;
            }
            else if(openType == 2)
            {
                _isDirectOpen__Reward = true;
            }
            else if(openType == -1)
            {
                _isDirectOpen__Reward = false;
                _isDirectOpen__Gemthomas = false;
            }
        }
        Reset();
        UpdateSelfInfo();
        UpdateAllRankInfo();
        // Runs on the next frame, after the remaining steps here, including activation, have
        // executed.
        DelayHelper.NextFrameDo(TransferToChildUiIfNeed);
        Logic_Main.Instance.CloseTownLoadingIfNeed(UI_Enum.ScenceTransferStateEnum.Arena);
        Logic_Main.Ui_main.ActiveUi_Dicrect(this);
    }

    /// <summary>
    /// Hides the opponent picker, report and reward panels so a reopened arena starts on its main
    /// view.
    /// </summary>
    void Reset()
    {
        ////关闭可能已经打开的窗口
        uiArenaChooseOpponent.CacheGameObject.SetActive(false);
        uiArenaReport.CacheGameObject.SetActive(false);
        UiCommonReward.CacheGameObject.SetActive(false);
        uiArenaChooseOpponent.gameObject.SetActive(false);
    }
    void UpdateSelfInfo()
    {
        UpdateSelf_Rank_Socre();
        UpdateSelf_ChanllengeInfo();
        UpdateSelf_DanInfo();
        UI_Behaviour_Helper.UpdatePowerShow(image__powers, ClientDateBase.Instance().HeroData.InstancePower);
        UpdateSelf_TeamInfo();
    }
    void UpdateAllRankInfo()
    {
        // Without arena rank data the list is left as it was. A verticalNormalizedPosition of 0 is
        // the bottom of a ScrollRect, and clipping is forced two frames after the scroll is
        // filled.
        DataBaseSpace.RankDate rankDate = ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__ArenaID);
        if (rankDate != null)
        {
            List<C_RankInfo> rankInfoList = rankDate.GetRankList();
            List<object> objList = ConvertHelper.ConverDataToObjList(rankInfoList);
            mScrollRect.verticalNormalizedPosition = 0;
            uiArenaScroll.SetUpdateShow(objList, "Widget_UI_Arena__Role", 1f);
            DelayHelper.AfterFrameDo(2, () => GameUtil.ForceClipping(uiArenaScroll.gameObject));
        }
    }
    void TransferToChildUiIfNeed()
    {
        // Reward wins when both flags are set. The shop flag then stays set and fires on a later
        // open unless an open with -1 clears it.
        if (_isDirectOpen__Reward)
        {
            _isDirectOpen__Reward = false;
            OpenUiReward(null);
        }
        else if (_isDirectOpen__Gemthomas)
        {
            _isDirectOpen__Gemthomas = false;
            OpenShop();
        }
    }
    /// <summary>
    /// 初始化界面中自己的信息
    /// </summary>
    void UpdateSelf_Rank_Socre()
    {
        // A missing rank record, or a rank of 0 or below, shows the Rank1001 text; when the record
        // is missing, text__score keeps its previous value.
        DataBaseSpace.RankDate rankDate = ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__ArenaID);
        string rankStr = string.Empty;
        if (rankDate == null)
        {
            rankStr = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Rank1001");
        }
        else
        {
            rankStr = rankDate.Rank > 0 ? (rankDate.Rank.ToString()) : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Rank1001");
            text__score.text = rankDate.RankValue.ToString();
        }
        text__ownrank.text = rankStr;
    }
    void UpdateSelf_ChanllengeInfo()
    {
        text__times.text = GetArenaTimeText();
        // The challenge button is enabled only while at least one challenge remains.
        toolUiButtonController__chanllenge.Set__IsEnable(ClientDateBase.Instance().ArenaData.ChallengeTimes > 0);
    }
    void UpdateSelf_DanInfo()
    {
        // Scans the dan rewards from the last index down and takes the first whose MaxScore is at
        // least the player's RankValue, also storing its Id in ArenaData.rankID. For example, with
        // RankValue 150 and a last entry whose MaxScore is 300, that entry is chosen on the first
        // pass. With no rank record or no match, it returns and the badge keeps its earlier
        // sprites.
        C_Common__Reward selfdanReward = null;
        for (int i = ClientDateBase.Instance().ArenaData.ArenaDanRewardList.Count - 1; i >= 0; i--)
        {
            DataBaseSpace.RankDate rankDate = ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__ArenaID);
            if (rankDate != null && rankDate.RankValue <= ClientDateBase.Instance().ArenaData.ArenaDanRewardList[i].MaxScore)
            {
                selfdanReward = ClientDateBase.Instance().ArenaData.ArenaDanRewardList[i];
                ClientDateBase.Instance().ArenaData.rankID = selfdanReward.Id;
                break;
            }
        }
        if (selfdanReward == null)
        {
            return;
        }
        // Badge sprites load asynchronously by name: the Dan value for the badge, and DanNum with
        // a "_small" suffix for the number.
        SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync("Sprites/ArenaDan/" + selfdanReward.Dan, image__dan);
        SingletonGeneric<ResMan>.Instance.LoadSpreiteAsync("Sprites/ArenaDan/" + selfdanReward.DanNum + "_small", image__dan_num);
    }

    void UpdateSelf_TeamInfo()
    {
        // A null entry empties that slot. Otherwise (false, hero) selects the non-robot branch of
        // UI_Arena_RoleInfo_HeroController, which casts the second argument to C_HeroInFo.
        List<C_HeroInFo> heroList = ClientDateBase.Instance().TeamData.GetTeamArrary__HeroList(true);
        for (int i = 0; i < heroList.Count; i++)
        {
            if (heroList[i] != null)
            {
                uiArenaRoleInfoHeroControllerArrary[i].OpenWindow(false, heroList[i]);
            }
            else
            {
                uiArenaRoleInfoHeroControllerArrary[i].OpenWindow(null);
            }
        }
    }
    /// <summary>
    /// The opponent reply opens the picker, sets the static guide flag and re-runs
    /// RequestGuideSystem; the pay-count reply only refreshes the times text.
    /// </summary>
    public override void MsgCallBack(Packet pack)
    {
        short code = pack.Code;
        switch (code)
        {
            case MsgCode.SC_ARENA_LOCAL_PAY_COUNT:
                UpdateTimesUiShow();
                break;
            case MsgCode.SC_ARENA_LOCAL_OPPONENT_INFO:
                uiArenaChooseOpponent.OpenWindow();
                _isChooseOpponentOk_GuideSystem = true;
                RequestGuideSystem();
                break;
        }
    }

    void UpdateTimesUiShow()
    {
        // Rewrites the times text with the plain count and no color tag, uses 20 as the maximum,
        // and enables the challenge button without looking at the count.
        text__times.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Arena1003").Replace("%1", ClientDateBase.Instance().ArenaData.ChallengeTimes.ToString())
                                                        .Replace("%2", 20.ToString());
        toolUiButtonController__chanllenge.SetEnable();
    }
    #endregion

    #region 多语言组件集合
    Text Text__Language_TopTitle;
    Text Text__Language_MySorce;
    Text Text__Language_rank;
    Text Text__Language_socre;
    Text Text__Language_fight;
    Text Text__Language_currentteam;
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        Text__Language_TopTitle = transform.Find("Title/text__title").GetComponent<Text>();
        Text__Language_MySorce = transform.Find("Arena/RoleInfo/text__ownRecord").GetComponent<Text>();
        Text__Language_rank = transform.Find("Arena/RoleInfo/text__ownRank_title").GetComponent<Text>();
        Text__Language_socre = transform.Find("Arena/RoleInfo/text__score_title").GetComponent<Text>();
        Text__Language_fight = transform.Find("Arena/RoleInfo/text__fightingForce").GetComponent<Text>();
        Text__Language_currentteam = transform.Find("Arena/RoleInfo/text__team_title").GetComponent<Text>();
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Button captions are found under each button's child text on every call rather than
        // cached.
        SetLanguageImage(Text__Language_TopTitle, "CommonUI1001");
        SetLanguageImage(button__challenge.transform.Find("text__challenge").GetComponent<Text>(), "CommonUI1031");
        SetLanguageImage(button__shop.transform.Find("text__shop").GetComponent<Text>(), "ArenaUI1001");
        SetLanguageImage(button__report.transform.Find("text__report").GetComponent<Text>(), "ArenaUI1002");
        SetLanguageImage(button__reward.transform.Find("text__reward").GetComponent<Text>(), "CommonUI1029");
        SetLanguageImage(button__team.transform.Find("text__team").GetComponent<Text>(), "CommonUI1030");
        SetLanguageImage(Text__Language_MySorce, "ArenaUI1003");
        SetLanguageImage(Text__Language_rank, "CommonUI1032");
        SetLanguageImage(Text__Language_socre, "CommonUI1033");
        SetLanguageImage(Text__Language_fight, "CommonUI1027");
        SetLanguageImage(Text__Language_currentteam, "ArenaUI1004");
        // Fills the Arena1012 template with the literal "2".
        text__spirit_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Arena1012").Replace("%1", "2");
    }
    #endregion
}
