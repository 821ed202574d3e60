/*
 * Runs the hero recruit screen: it shows the weekly hero list, a 3D recruit scene, the player's
 * recruit items and the free-recruit countdown for one camp. Most of the code shares
 * currentShowCamp, where 1 selects the orc data, scene and icons and any other value selects the
 * human ones. OnOpenWindow fixes that camp first, and the later steps then read it. A one or ten
 * click is checked by JudgeCanSent and gated by canSent before a CS_TavernExtract is sent. The
 * SC_HERO_TAVERN_EXTRACT reply hides the panel, turns the camera and opens a result panel;
 * BackToHeroRecruit undoes those changes.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Msg;

public class UI_HeroRecruit : UI_Behaviour_Language, IGuideIsUiReady, IShopComponent
{
    private Button button__return;

    private Text text__item_ownnum;
    private Text text__countdown_time;
    private Text text__item_num_one;
    private Text text__item_num_ten;

    private Slider slider__schedule;

    private Button button__one;
    private Button button__ten;
    private Button button__pokedex;

    private Text text_free;

    private Image image__one_item_icon;
    private Image image__ten_item_icon;
    private Image image__top_item_icon;
    /// <summary>
    /// Star images found under HeroShow/Stars, inactive ones included; ShowHeroStar animates them
    /// for a revealed hero.
    /// </summary>
    private Image[] imageStars;

    private Text text__mustgaindes;

    private GameObject gameObject_mustgaindes;
    private GameObject gameObject_heroshow;
    private GameObject gameObject_star;

    private GridLayoutGroup _gridLayoutGroup;
    /// <summary>
    /// One icon per weekly hero; InitRewardHeroList fills them only when the weekly list has
    /// exactly this many entries.
    /// </summary>
    private UI_HeroRecruit_AwardIcon[] _recruitAwardIcons;
    private UI_HeroRecruit_OneShow _uiHeroRecruitOneShow;
    private UI_HeroRecruit_TenShow _uiHeroRecruitTenShow;
    private UI_HeroRecruit_CommonPurchase _uiHeroRecruitPurchase;
    private GameObject _gameObject_Recruit;
    private GameObject _gameObject_Title;
    private GameObject effectRoot;

    private Camera currentCamera;

    private GameObject currentheroprefab;

    private UI_Pokedex uiPokedex;

    #region lang

    private Text herorecruitToptitle;
    private Text Text__weeklimit;
    private Text Text__recruitone;
    private Text Text__recruitten;
    private Text text__getwords;
    private Text Text__recruitwords;

    #endregion

    /// <summary>
    /// Remaining free-recruit seconds, counted down once per second by calculateTime; 0 or less
    /// shows the free label instead of the countdown.
    /// </summary>
    private int time;

    /// <summary>
    /// True while the repeating calculateTime call is scheduled, so InvokecalculateTime never
    /// schedules it twice; cleared by CancelCalculateTime and when the countdown reaches zero.
    /// </summary>
    private bool isCalculate;

    private int currentShowCamp = 0;

    /// <summary>
    /// One-shot flag from the open arguments; JudgeWhichCampCanShow consumes it and resets it.
    /// </summary>
    private bool isShowEnemy = false;

    UiMapEnum currentMap;

    /// <summary>
    /// Cached scene models per camp; both are destroyed whenever the shown camp changes, so a
    /// switch always reloads.
    /// </summary>
    private GameObject humPrefab;
    private GameObject orcPrefab;

    /// <summary>
    /// Camp whose model was last loaded; starts at 0, but the null currentheroprefab still forces
    /// the first load.
    /// </summary>
    private int lastCamp;

    /// <summary>
    /// Blocks a second extract request until MsgCallBack handles the reply.
    /// </summary>
    private bool canSent = true;

    private ToolTextColour toolTextColour_one = new ToolTextColour();
    private ToolTextColour toolTextColour_ten = new ToolTextColour();
    void IShopComponent.UpdateShow(params object[] objects)
    {
    }

    /// <summary>
    /// Shop id 2 is registered in OnInitWindow, so a purchase there refreshes the owned item count
    /// and cost colours.
    /// </summary>
    void IShopComponent.RefeshAfterShopping()
    {
        UpdatePropsNum();
    }

    /// <summary>
    /// Readiness for the guide ignores the name and only reports whether this window's object is
    /// active.
    /// </summary>
    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        return CacheGameObject.activeSelf;
    }

    public static void OpenHeroRecruit(int targetCamp)
    {
        // Stops before any travel when the function gate rejects the screen.
        if (!FunctionOpenUtil.CheckFunctionCanOpen(typeof(UI_HeroRecruit).Name, true))
        {
            return;
        }

        // Camp 0 maps to NPC 1001, so the task id is 4 + 1001 = 1005; any other camp gives 2001
        // and 2005.
        int npcid = targetCamp == 0 ? 1001 : 2001;
        Action destCallback = delegate() {
            Tool_Npc.Goto(
                npcid,
                4L + npcid,        //任务需求id
                () =>
                {
                    UIManager.Instance.CloseAllUi(null);
                    // Passes true only for the other camp; OnOpenWindow reads it as isShowEnemy,
                    // so the enemy's recruit is shown.
                    if (targetCamp != ClientDateBase.Instance().PlayerInfoData.Camp)
                    {
                        UIManager.Instance.OpenUi<UI_HeroRecruit>(true);
                    }
                    else
                    {
                        UIManager.Instance.OpenUi<UI_HeroRecruit>();
                    }
                }
                );
        };

        // The callback runs after travel to the target camp's city, so the UI is opened only after
        // reaching the NPC; all UI is closed right away meanwhile.
        ClientSystem.Instance.GetSystem<System_MapTransfer>().TryFlyToTargetCityThenDoSomeThing(targetCamp, destCallback);

        UIManager.Instance.CloseAllUiThenBackToScence();
    }

    public override UICanvasType GetCanvasType()
    {
        return UICanvasType.EffectCanvas;
    }

    protected override void UI_Awake()
    {
        base.UI_Awake();

        // Registered by type name; UI_OnDestroy unregisters the same name.
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_HeroRecruit).Name, this);
    }

    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
        // Re-enabling restarts the countdown, which UI_OnDisable cancelled, so the timer never
        // ticks while hidden.
        InvokecalculateTime();
    }

    protected override void UI_OnDisable()
    {
        base.UI_OnDisable();
        CancelCalculateTime();
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();  
        // Undoes the RegisterShop(2, this) and guide registration made at init.
        ClientSystem.Instance.GetSystem<System_Shop>().RemoveShop(2, this);
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_HeroRecruit).Name);
    }

    protected override void OnInitWindow()
    {
        isAutoEnable = false;
        // Every lookup is a fixed hierarchy path, so renaming a node in the prefab breaks the
        // window at init.
        text__item_ownnum = transform.Find("Recruit/ItemNum/text__item_ownnum").GetComponent<Text>();

        slider__schedule = transform.Find("Recruit/RecruitInfo/slider__schedule").GetComponent<Slider>();

        button__one = transform.Find("Recruit/RecruitInfo/button__one").GetComponent<Button>();
        button__ten = transform.Find("Recruit/RecruitInfo/button__ten").GetComponent<Button>();

        text__countdown_time = transform.Find("Recruit/RecruitInfo/text__countdown_time").GetComponent<Text>();
        text_free = transform.Find("Recruit/RecruitInfo/Free/text__free").GetComponent<Text>();

        text__item_num_one = transform.Find("Recruit/RecruitInfo/OneCost/text__item_num").GetComponent<Text>();
        text__item_num_ten = transform.Find("Recruit/RecruitInfo/TenCost/text__item_num").GetComponent<Text>();

        image__one_item_icon = transform.Find("Recruit/RecruitInfo/TenCost/image__item_icon").GetComponent<Image>();
        image__ten_item_icon = transform.Find("Recruit/RecruitInfo/OneCost/image__item_icon").GetComponent<Image>();

        image__top_item_icon = transform.Find("Recruit/ItemNum/image__item_icon").GetComponent<Image>();

        _recruitAwardIcons = transform.Find("Recruit/RecruitInfo/Heroes").GetComponentsInChildren<UI_HeroRecruit_AwardIcon>(true);

        currentMap = ClientSystem.Instance.GetSystem<System_MapTransfer>().GetCurrentUiMap();

        _uiHeroRecruitTenShow = transform.Find("GetTenShow").GetComponent<UI_HeroRecruit_TenShow>();
        _uiHeroRecruitOneShow = transform.Find("GetOneShow").GetComponent<UI_HeroRecruit_OneShow>();
        _uiHeroRecruitPurchase = transform.Find("Purchase").GetComponent<UI_HeroRecruit_CommonPurchase>();

        _gameObject_Recruit = transform.Find("Recruit").gameObject;

        text_free.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroRecruit1002", false, false);

        button__return = transform.Find("Title/button__return").GetComponent<Button>();
        button__pokedex = transform.Find("Recruit/button__pokedex").GetComponent<Button>();

        // Fixed cost labels that match the costNum of 1 and 10 in JudgeCanSent.
        text__item_num_one.text = 1.ToString();
        text__item_num_ten.text = 10.ToString();

        // Registered so UpdatePropsNum can recolour the cost texts when items run short.
        toolTextColour_one.Register(text__item_num_one);
        toolTextColour_ten.Register(text__item_num_ten);

        button__pokedex.gameObject.SetActive(false);

        UGUI_EventListener.Get(button__return.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__pokedex.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__one.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__ten.gameObject).onClick = OnClick;

        // Must run before OnOpenWindow, since UpdateRecruitTimes uses text__getwords and
        // Text__recruitwords found here.
        InitLanguageImageComponent();

        // Routes the extract reply to MsgCallBack.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_HERO_TAVERN_EXTRACT, this);
        ClientSystem.Instance.GetSystem<System_Shop>().RegisterShop(2, this);
        imageStars = transform.Find("HeroShow/Stars").GetComponentsInChildren<Image>(true);
        gameObject_heroshow = transform.Find("HeroShow").gameObject;
        TweenHelper.GetOrAddComponent<UIDepth>(gameObject_heroshow).order = 4;
        gameObject_mustgaindes = transform.Find("HeroShow/image__piecesword").gameObject;
        text__mustgaindes = gameObject_mustgaindes.transform.Find("text__mustgaindes").GetComponent<Text>();
        gameObject_star = transform.Find("HeroShow/Stars").gameObject;
        _gridLayoutGroup = gameObject_star.GetComponent<GridLayoutGroup>();
        // Parent for the revealed hero models added in UpdateShowHeroPrefab.
        effectRoot = UIManager.Instance.GetUiEffectcanvas(typeof(UI_HeroRecruit).Name).transform.Find("UiEffectCamera").gameObject;
        _gameObject_Title = transform.Find("Title").gameObject;
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // An optional bool in objects[0] asks for the enemy camp; with no arguments the previous
        // flag, already reset to false, applies.
        if (objects.Length > 0)
        {
            isShowEnemy = (bool)objects[0];
        }
        _uiHeroRecruitTenShow.gameObject.SetActive(false);
        _uiHeroRecruitOneShow.gameObject.SetActive(false);

        // Must come first: every later call here reads currentShowCamp.
        JudgeWhichCampCanShow();
        InitRewardHeroList();
        EnableUiAndScence();
        UpdateRecruitTimes();
        UpdatePropsNum();
        InvokecalculateTime();
    }

    protected override void OnCloseWindow(bool arg = true)
    {
        base.OnCloseWindow(arg);
        ClientSystem.Instance.GetSystem<System_UIScence>().DisableScence("Scene_Recruit");
    }

    private void JudgeWhichCampCanShow()
    {
        int playerCamp = ClientDateBase.Instance().PlayerInfoData.Camp;
        // The enemy camp is 1 for camp 0 and 0 for any other camp.
        int Enemycmp = playerCamp == 0 ? 1 : 0;



        currentShowCamp = isShowEnemy == false ? playerCamp : Enemycmp;
        // Reset so the next opening without arguments shows the player's own camp.
        isShowEnemy = false;
    }

    private void InitRewardHeroList()
    {
        List<int> heroidList = SingletonGeneric<ResMan>.Instance.LoadCsv__HeroTavernWeek(currentShowCamp);
        // On a length mismatch the icons keep their previous heroes and only an error is logged.
        if (heroidList.Count != _recruitAwardIcons.Length)
        {
            Logger.LogError("每周英雄招募 数据溢出");
            return;
        }
        for (int i = 0; i < heroidList.Count; i++)
        {
            _recruitAwardIcons[i].OpenWindow(heroidList[i]);
        }
    }

    private void UpdateRecruitTimes()
    {
        // Recruit count toward a guaranteed reward at 10; e.g. 7 sets the slider to 0.7 and the
        // text to 10 - 7 = 3 remaining.
        int times = currentShowCamp == 1 ? ClientDateBase.Instance().HeroRecruitData.OrcCount : ClientDateBase.Instance().HeroRecruitData.HumanCount;
        slider__schedule.value = times / 10.0f;
        // At 9 the next recruit reaches 10, so the fixed RecruitUI1004 text replaces the count
        // text.
        if (times == 9)
        {
            text__getwords.gameObject.SetActive(false);
            Text__recruitwords.gameObject.SetActive(true);
        }
        else
        {
            text__getwords.gameObject.SetActive(true);
            Text__recruitwords.gameObject.SetActive(false);
            text__getwords.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("RecruitUI1003", false, false).Replace("%1", (10 - times).ToString());
        }

    }

    private void EnableUiAndScence()
    {
        // The recruit scene is created only once and placed at (1000,1000,1000).
        if (!ClientSystem.Instance.GetSystem<System_UIScence>().HasCreat("Scene_Recruit"))
        {
            GameObject root = ClientSystem.Instance.GetSystem<System_UIScence>().CreatScence("Scene_Recruit");
            root.transform.position = new Vector3(1000, 1000, 1000);
        }

        // The model setup runs in the activation callback, and the guide request waits 5 more
        // frames.
        Logic_Main.Ui_main.ActiveUi_Dicrect(this, () =>
        {
            DelayHelper.AfterFrameDo(5, () =>
            {
                RequestGuideSystem("UI HeroRecruit");
            });

            // The model is reloaded only on first use or when the shown camp differs from the last
            // loaded one.
            if (currentheroprefab == null || lastCamp != currentShowCamp)
            {
                lastCamp = currentShowCamp;
                if (currentheroprefab != null)
                {
                    // All cached models are destroyed, so the branch below always finds its camp's
                    // prefab null and loads it again.
                    Destroy(currentheroprefab);
                }

                if (orcPrefab != null)
                {
                    Destroy(orcPrefab);
                }

                if (humPrefab != null)
                {
                    Destroy(humPrefab);
                }

                GameObject scence = ClientSystem.Instance.GetSystem<System_UIScence>().GetScence("Scene_Recruit");
                bool isOrc = currentShowCamp == 1;
                scence.transform.Find("Recruit/Human").gameObject.SetActive(!isOrc);
                scence.transform.Find("Recruit/Orc").gameObject.SetActive(isOrc);
                // Only the chosen camp's scene branch is active, and its camera is the one
                // RotationCamera later turns.
                if (isOrc)
                {
                    currentCamera = scence.transform.Find("Recruit/Orc/OrcCamera").GetComponent<Camera>();
                    if (orcPrefab == null)
                    {
                        // The load is asynchronous: currentheroprefab is set only in the callback,
                        // and until then it keeps the destroyed object.
                        SingletonGeneric<ResMan>.Instance.Load3DPrefab_Async(
                            10001005,
                            currentCamera.transform.parent,
                            (prefab) =>
                            {
                                orcPrefab = prefab;
                                currentheroprefab = orcPrefab;
                            },
                            Vector3.one, -1, true);
                    }
                    else
                    {
                        currentheroprefab = orcPrefab;
                    }
                }
                else
                {
                    currentCamera = scence.transform.Find("Recruit/Human/HumCamera").GetComponent<Camera>();
                    if (humPrefab == null)
                    {
                        SingletonGeneric<ResMan>.Instance.Load3DPrefab_Async(
                            10002001,
                            currentCamera.transform.parent,
                            (prefab) =>
                            {
                                humPrefab = prefab;
                                currentheroprefab = humPrefab;
                            },
                            Vector3.one, -1, true);
                    }
                    else
                    {
                        currentheroprefab = humPrefab;
                    }
                }
            }
            ClientSystem.Instance.GetSystem<System_UIScence>().EnableSence("Scene_Recruit");
        });
    }

    private void UpdatePropsNum()
    {
        // Icon and count follow the shown camp, e.g. camp 1 uses OrcitemCount.
        string iconpath = currentShowCamp == 1 ? "RecruitItem/OrcItem" : "RecruitItem/HumanItem";

        image__one_item_icon.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite(iconpath);
        image__ten_item_icon.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite(iconpath); ;
        image__top_item_icon.overrideSprite = SingletonGeneric<ResMan>.Instance.LoadSprite(iconpath); ;
        int ownNum = currentShowCamp == 1 ? ClientDateBase.Instance().HeroRecruitData.OrcitemCount : ClientDateBase.Instance().HeroRecruitData.HumitemCount;
        text__item_ownnum.text = ownNum.ToString();


        // With 5 items the single cost is not flagged (5 > 0) but the ten cost is (5 < 10).
        toolTextColour_one.changedTextColor(ownNum <= 0);
        toolTextColour_ten.changedTextColor(ownNum < 10);
    }

    private void OnClick(GameObject go)
    {
        if (go == button__return.gameObject)
        {
            UIManager.Instance.CloseUi<UI_HeroRecruit>(false, true);
        }
        else if (go == button__one.gameObject)
        {
            SendTavren_ExtractRequestToSever(currentShowCamp, false);
        }
        else if (go == button__ten.gameObject)
        {
            SendTavren_ExtractRequestToSever(currentShowCamp, true);
        }
        else if (go == button__pokedex.gameObject)
        {
        }
    }
    private void InvokecalculateTime()
    {
        // Both camp branches below read the same FreeTime. The repeat starts only when FreeTime is
        // positive and none is running, and time takes its absolute value.
        InitWindow();

        if (currentShowCamp == 1)
        {
            if (ClientDateBase.Instance().HeroRecruitData.FreeTime > 0 && !isCalculate)
            {
                time = Mathf.Abs(ClientDateBase.Instance().HeroRecruitData.FreeTime);
                InvokeRepeating("calculateTime", 0, 1);
                isCalculate = true;
            }
        }
        else if (currentShowCamp == 0)
        {
            if (ClientDateBase.Instance().HeroRecruitData.FreeTime > 0 && !isCalculate)
            {
                time = Mathf.Abs(ClientDateBase.Instance().HeroRecruitData.FreeTime);
                InvokeRepeating("calculateTime", 0, 1);
                isCalculate = true;
            }
        }

        // If no countdown starts, time keeps its last value, so these toggles reflect that value.
        text_free.transform.parent.gameObject.SetActive(time <= 0);
        text__countdown_time.enabled = time > 0;
    }

    private void CancelCalculateTime()
    {
        CancelInvoke("calculateTime");
        isCalculate = false;
    }

    private void calculateTime()
    {
        // The span is taken before the decrement, so a tick with time 3661 shows 01:01:01 and
        // leaves 3660.
        TimeSpan ts = new TimeSpan(0, 0, 0, time);
        time -= 1;
        int freetimestamp;
        // At zero the shared FreeTime is cleared, the free label replaces the countdown and the
        // repeat stops.
        if (time <= 0)
        {
            time = 0;
            freetimestamp = currentShowCamp == 1 ? ClientDateBase.Instance().HeroRecruitData.FreeTime : ClientDateBase.Instance().HeroRecruitData.FreeTime;
            freetimestamp = 0;
            ClientDateBase.Instance().HeroRecruitData.FreeTime = 0;
            text_free.transform.parent.gameObject.SetActive(freetimestamp == 0);
            text__countdown_time.enabled = freetimestamp > 0;
            isCalculate = false;
            CancelInvoke("calculateTime");
        }
        string time_destext = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroRecruit1001", false, false).Replace("%1", ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00"));
        text__countdown_time.text = time_destext;
    }



    private void SendTavren_ExtractRequestToSever(int camp, bool isten)
    {
        // JudgeCanSent runs before the canSent gate, so it may open the purchase panel even while
        // a request is pending.
        if (!JudgeCanSent(camp, isten))
        {
            return;
        }
        if (!canSent)
        {
            return;
        }
        // Reset to true in MsgCallBack when the reply arrives.
        canSent = false;
        int protoCode = 1289;
        CS_TavernExtract protoData = new CS_TavernExtract();
        protoData.camp = camp;
        protoData.isTen = isten;
        Session.Send((short)protoCode, protoData);
        Session.ShowSmallLoading__WhenSendRequestToSever();
    }

    private bool JudgeCanSent(int camp, bool isten)
    {
        // A single costs 1 item and a ten costs 10.
        int costNum = isten == false ? 1 : 10;
        switch (camp)
        {
            case 0:
                // When items fall short and free time is not available, the purchase panel opens;
                // camp == 0 passes true for the human camp.
                if (ClientDateBase.Instance().HeroRecruitData.HumitemCount < costNum && ClientDateBase.Instance().HeroRecruitData.FreeTime != 0)
                {
                    _uiHeroRecruitPurchase.OpenWindow(camp == 0);
                }
                if (isten)
                {
                    if (ClientDateBase.Instance().HeroRecruitData.HumitemCount < costNum)
                    {
                        _uiHeroRecruitPurchase.OpenWindow(camp == 0);
                    }
                    // A ten needs the full 10 items, so free time never covers it; with 3 items
                    // the panel opens and this returns false.
                    return ClientDateBase.Instance().HeroRecruitData.HumitemCount >= costNum;
                }
                else
                {
                    // A single passes with at least 1 item or with FreeTime at 0, the free case.
                    return ClientDateBase.Instance().HeroRecruitData.HumitemCount >= costNum || ClientDateBase.Instance().HeroRecruitData.FreeTime == 0;
                }
            case 1:

                if (ClientDateBase.Instance().HeroRecruitData.OrcitemCount < costNum && ClientDateBase.Instance().HeroRecruitData.FreeTime != 0)
                {
                    _uiHeroRecruitPurchase.OpenWindow(camp == 0);
                }
                if (isten)
                {
                    if (ClientDateBase.Instance().HeroRecruitData.OrcitemCount < costNum)
                    {
                        _uiHeroRecruitPurchase.OpenWindow(camp == 0);
                    }
                    return ClientDateBase.Instance().HeroRecruitData.OrcitemCount >= costNum;
                }
                else
                {
                    return ClientDateBase.Instance().HeroRecruitData.OrcitemCount >= costNum || ClientDateBase.Instance().HeroRecruitData.FreeTime == 0;
                }
        }

        // Camps other than 0 and 1 are always refused.
        return false;
    }

    public override void MsgCallBack(Packet pack)
    {
        short msgCode = pack.Code;

        switch (msgCode)
        {
            case MsgCode.SC_HERO_TAVERN_EXTRACT:
                SC_TavernExtract protodata__tavernExtract = pack.ReadProtobuf<SC_TavernExtract>();
                // The reply updates FreeTime, so the countdown is restarted before the show
                // begins.
                InvokecalculateTime();
                PrepareToShow();
                // The results open 2 s later, after the camera turn; canSent is reset at once, not
                // after the animation.
                RotationCamera(2f,
                    () =>
                    {
                        GetHeroRecruit(protodata__tavernExtract);
                    }
                    );
                canSent = true;
                break;
        }
    }

    /// <summary>
    /// 初始化准备抽取英雄
    /// </summary>
    private void PrepareToShow(bool playPose = true)
    {
        if (playPose)
        {
            // Plays the Pose state on the current scene model before the camera turns.
            currentheroprefab.GetComponent<Animator>().Play("Pose");
        }
        _gameObject_Recruit.SetActive(false);
        button__return.gameObject.SetActive(false);
    }

    /// <summary>
    /// 旋转摄像机
    /// </summary>
    private void RotationCamera(float delay, Action callback)
    {
        DelayHelper.DelayDo(delay,
            delegate ()
            {
                // Adds -18 degrees on the local Y axis over 0.5 s; BackToHeroRecruit adds +18 to
                // turn it back.
                currentCamera.GetComponent<Transform>().DORotate(new Vector3(0, -18, 0), 0.5f, RotateMode.LocalAxisAdd).
                OnComplete(() =>
                {
                    if (callback != null)
                    {
                        callback();
                    }
                    // The model is hidden after the callback opens the result panel;
                    // BackToHeroRecruit shows it again.
                    currentheroprefab.gameObject.SetActive(false);
                });
            });
    }



    /// <summary>
    /// 抽取英雄
    /// </summary>
    private void GetHeroRecruit(SC_TavernExtract data)
    {
        // More than one entry opens the ten panel; one or none opens the single panel.
        if (data.posType.Count > 1)  //10连
        {
            _uiHeroRecruitTenShow.OpenWindow(data);
        }
        else                        //单抽
        {
            _uiHeroRecruitOneShow.OpenWindow(data);
        }
    }

    public void BackToHeroRecruit()
    {
        // Reverses PrepareToShow and RotationCamera, then refreshes the counts the recruit
        // changed.
        currentheroprefab.gameObject.SetActive(true);
        // Heroid -1 skips the star update and only hides the star display.
        ShowHeroStar(false,-1);
        button__return.gameObject.SetActive(true);
        _gameObject_Recruit.SetActive(true);
        currentCamera.GetComponent<Transform>().DORotate(new Vector3(0, 18, 0), 0.5f, RotateMode.LocalAxisAdd);
        UpdatePropsNum();
        UpdateRecruitTimes();
        RequestGuideSystem(null);
    }

    public void ShowHeroStar(bool arg, int heroid, Action callback = null)
    {
        gameObject_heroshow.SetActive(arg);
        gameObject_star.SetActive(arg);

        
        // A heroid of 0 or less only toggles visibility, and the stars keep their previous state.
        if (heroid > 0)
        {
            C_HeroInFo heroInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_HeroInfo(heroid);
            // The callback runs when the star animation ends.
            UI_Behaviour_Helper.UpdateStarShowWithAnimation(heroInfo.HeroStar, imageStars, heroInfo.HeroColor, _gridLayoutGroup, callback);
        }
        
    }

    public void TenTimesMustGet(bool arg, string content)
    {
        gameObject_mustgaindes.SetActive(arg);
        // Visibility is set even for empty content, but the text is then left unchanged.
        if (string.IsNullOrEmpty(content))
        {
            return;
        }
        text__mustgaindes.text = content;
    }

    public void UpdateShowHeroPrefab(int heroId , Button btn, string content)
    {
        // Runs after the hero model is added under effectRoot, then reveals the stars and shows
        // btn only when the star animation ends.
        Action callback = delegate () {
            ShowHeroStar(true, heroId, () =>
            {
                btn.gameObject.SetActive(true);
                RequestGuideSystem(null);
            });
            // Empty content leaves the guaranteed-reward note hidden and unchanged.
            if (!string.IsNullOrEmpty(content))
            {
                TenTimesMustGet(true, content);
            }
        };

        ClientSystem.Instance.GetSystem<System_UIEffect>().AddHeroPrefab_HeroRecuit(heroId, effectRoot, callback);
    }

    public void SetTitleState(bool arg)
    {
        _gameObject_Title.SetActive(arg);
    }

    private void InitLanguageImageComponent()
    {
        herorecruitToptitle = transform.Find("Title/text__title").GetComponent<Text>();
        Text__weeklimit = transform.Find("Recruit/RecruitInfo/text__week_limit").GetComponent<Text>();
        Text__recruitone = button__one.transform.Find("text__one").GetComponent<Text>();
        Text__recruitten = button__ten.transform.Find("text__ten").GetComponent<Text>();
        Text__recruitwords = transform.Find("Recruit/RecruitInfo/image_WordBg/text__word_1").GetComponent<Text>();
        text__getwords = transform.Find("Recruit/RecruitInfo/image_WordBg/text__word_0").GetComponent<Text>();
    }


    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Text__getwords is absent here because UpdateRecruitTimes fills it with the remaining
        // count.
        SetLanguageImage(herorecruitToptitle, "RecruitUI1001", false);
        SetLanguageImage(Text__weeklimit, "RecruitUI1002", false);
        SetLanguageImage(Text__recruitwords, "RecruitUI1004", false);
        SetLanguageImage(Text__recruitone, "RecruitUI1005", false);
        SetLanguageImage(Text__recruitten, "RecruitUI1006", false);
    }

}
