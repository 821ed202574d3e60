/*
 * Drives the team formation screen: it lists the player's owned heroes as icons and places their
 * 3D models into numbered slots of a separately created scene, letting the player drag heroes
 * between list and slots or tap to auto-place them. Opening runs in a fixed order: create the
 * scene and its UiTeamScenceManager, clear old formation data, wrap each owned hero in a
 * UI_Team_OrignInfo keyed by id, size the icon list to match, then rebuild the slots from normal
 * team data or secret-field data. Every slot change goes through UpdateFormationDataToDatabase,
 * which writes TeamData and marks the screen changed; group secret formations are sent at once,
 * others when the return button is pressed. A static ITeamTransfer, set before opening, is
 * dispatched after the camera animation and asked to return the caller on exit, and the guide
 * system can watch for a chosen hero being placed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Team : UI_Behaviour_Language, IGuideIsUiReady
{
    /// <summary>
    /// Set only by UiTeamTransfer_Begin and cleared on close, destroy and return; being static, it
    /// holds at most one pending transfer for all instances.
    /// </summary>
    static ITeamTransfer teamTransfer;
    private Button button__return;
    //战力面板
    private Image[] image__powers;
    private GameObject ParentGameobject;
    private ScrollRect _scrollRect;
    private Text text__position_num;
    private Transform ThreeDIconContainer;
    private Image image_heroiconFrame;
    private Image imageheroicon;
    private Image image_Mask;
    /// <summary>
    /// Points at the hero data's owned list once InitData runs; UpdateUiList sorts it, and that
    /// order decides which icon shows which hero.
    /// </summary>
    private List<C_HeroInFo> _hasOwnedHeroInfoList = new List<C_HeroInFo>();
    /// <summary>
    /// Kept the same length as the owned list by CreatHeroItemControllers; UpdateUiList indexes
    /// both lists with one counter.
    /// </summary>
    private readonly List<UI_Team_HeroControllers> _heroIconList = new List<UI_Team_HeroControllers>();
    //Dictionary<英雄id,游戏数据包装类>
    private Dictionary<int, UI_Team_OrignInfo> OrignInfoDictionary = new Dictionary<int, UI_Team_OrignInfo>();

    //引导系统用
    private int guidesystem__heroid = -1;
    /// <summary>
    /// Slot id handed to GetRandomFreePosition when auto-placing; -1 while the guide has set none.
    /// </summary>
    private int guidesystem__positionId = -1;
    /// <summary>
    /// One-shot callback fired by CheckGudieSystem when the hero in guidesystem__heroid is placed
    /// into an empty slot; both are reset afterwards.
    /// </summary>
    private System.Action guidesystem__callback;

    /// <summary>
    /// Created in TryLoadScence only when the scene does not yet exist; ResetFormationAndData and
    /// the formation steps use it, so TryLoadScence must run first.
    /// </summary>
    private UiTeamScenceManager _teamScenceManager;
    private UI_Team_AttackOrder[] uiTeamAttackOrderArrary;
    private Canvas _rootCanvas;
    /// <summary>
    /// World point under the pointer on the root canvas plane, refreshed on each OnDrag.
    /// </summary>
    private Vector3 _result;
    /// <summary>
    /// Set by every formation write and cleared on return; gates the send in Btn__Return.
    /// </summary>
    private bool _isChanged;
    //拖拽状态类型
    private UI_Enum.Team_DragStateEnum _teamDragStateEnum = UI_Enum.Team_DragStateEnum.BackToScence;
    //Ui队伍阵列打开状态类型
    private static UI_Enum.Team_TypeEnum _accessTeamTypeEnum;
    /// <summary>
    /// True for both secret modes; picks the secret data source and the secret flag passed to
    /// TeamData.
    /// </summary>
    private bool isSecretField = false;
    /// <summary>
    /// 3D model shown in the drag preview; loaded at most once per drag and destroyed when the drag
    /// ends.
    /// </summary>
    private GameObject _prefab3D;

    //和界面多语言相关的Text
    private Text Text__herolist;
    private Text Text__fightpower;
    private Text text__opendes;
    private Text Text__teamtoptitle;
    private GameObject go_OpenFrame;

    /// <summary>
    /// Answers every guide query by the screen's active state alone; the name argument is not
    /// consulted.
    /// </summary>
    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        return CacheGameObject.activeSelf;
    }

    #region 界面传送队伍信息数据读取
    /// <summary>
    /// Stores the transfer before opening, because its team type becomes the opening argument and
    /// the camera callback later dispatches it.
    /// </summary>
    public static void UiTeamTransfer_Begin(ITeamTransfer _teamTransfer)
    {
        teamTransfer = _teamTransfer;
        UI_Enum.Team_TypeEnum _fromTypeEnum = _teamTransfer.GeTeamTypeEnum();
        UIManager.Instance.OpenUi<UI_Team>(_fromTypeEnum);
    }
    /// <summary>
    /// Run from the camera-animation callback in OnOpenWindow, so the transfer happens once the
    /// screen is fully shown.
    /// </summary>
    private static void UiTeamTransfer_Dispatch()
    {
        if (teamTransfer != null)
        {
            teamTransfer.TransferToTeam();
        }
    }
    /// <summary>
    /// Returns whether a transfer existed, which Btn__Return passes to CloseUi; clearing the field
    /// stops a second return for the same transfer.
    /// </summary>
    private static bool UiTeamTransfer_BackToOrgin()
    {
        if (teamTransfer != null)
        {
            teamTransfer.BackToOrign();
            teamTransfer = null;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Gives the transfer's UI name, or an empty string when no transfer is pending.
    /// </summary>
    private static string GetUiTeamTransferType()
    {
        if (teamTransfer != null)
        {
            return teamTransfer.GetTeamTranferUI();
        }
        return string.Empty;
    }

    #endregion
    public UiTeamScenceManager TeamScenceManager
    {
        get { return _teamScenceManager; }
    }
    #region 过关斩将Test方法

    public static UI_Enum.Team_TypeEnum AccessTeamTypeEnum
    {
        get { return _accessTeamTypeEnum; }
    }


    public void AddCallBack__GuideSystem(int heroid, System.Action callback)
    {
        guidesystem__heroid = heroid;
        this.guidesystem__callback = callback;
    }
    public void AddGuidePosition(int position)
    {
        guidesystem__positionId = position;
    }
    /// <summary>
    /// Builds a new empty RectTransform object as a child of the matching hero icon at zero offset,
    /// so a caller can anchor to that icon; each call creates another object, which the caller
    /// owns. Returns null and logs when no icon holds that hero id.
    /// </summary>
    public GameObject GetRecttransfromById(int heroid)
    {
        for (int i = 0; i < _heroIconList.Count; i++)
        {
            if (heroid == _heroIconList[i].OriginInfo.CHeroInFo.Id)
            {
                GameObject parentObjet = new GameObject();
                parentObjet.AddComponent<RectTransform>().anchoredPosition = Vector2.zero;
                Transform theTransform = _heroIconList[i].transform;
                if (theTransform)
                {
                    parentObjet.transform.SetParent(theTransform, false);
                }
                return parentObjet;
            }
        }
        Debug.LogError("英雄ID号   " + heroid + "   在阵列中不存在");
        return null;
    }

    /// <summary>
    /// Called from SetHeroOnNullPostion after a successful placement into an empty slot.
    /// </summary>
    private void CheckGudieSystem(C_HeroInFo info)
    {
        if (guidesystem__callback != null && info.Id == guidesystem__heroid)
        {
            guidesystem__callback();
            guidesystem__heroid = -1;
            guidesystem__callback = null;
        }
    }

    #endregion

    /// <summary>
    /// The guide registry key is the class name, matching the UnRegister in UI_OnDestroy; the
    /// secret table listener on 102 is likewise removed there.
    /// </summary>
    protected override void UI_Awake()
    {
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Team).Name, this);

        ClientDateBase.Instance().SecretTable.AddListener(102, RefreshSecretFiled_GroupForamtion);
    }

    /// <summary>
    /// Undoes the listeners and registrations of UI_Awake and OnInitWindow and drops any pending
    /// transfer, since the static field would otherwise outlive this screen.
    /// </summary>
    protected override void UI_OnDestroy()
    {
        teamTransfer = null;
        UIEventManager.RemoveListener(UIDefine.Event_UiTeamRefreshSpeedOrder, RefreshOrderSpeed);

        ClientDateBase.Instance().SecretTable.RemoveListener(102, RefreshSecretFiled_GroupForamtion);
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Team).Name);
    }

    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
        RequestGuideSystem(null);
    }

    protected override void UI_OnDisable()
    {
        base.UI_OnDisable();
        // Frees the render texture used by the drag preview while the screen is hidden.
        RTManager.ClearRenderTexture(ThreeDIconContainer.gameObject);
    }
    #region OnInitWindow
    protected override void OnInitWindow()
    {
        // Paired with the removal in UI_OnDestroy, not with the close handler, so the speed-order
        // listener stays in place while the screen is merely closed.
        UIEventManager.AddListener(UIDefine.Event_UiTeamRefreshSpeedOrder, RefreshOrderSpeed);
        isAutoEnable = false;
        ParentGameobject = transform.Find("HeroList/ScrollRect/HeroList").gameObject;
        _scrollRect = transform.Find("HeroList/ScrollRect").GetComponent<ScrollRect>();
        image__powers = transform.Find("Title/FightForceFrame/FightForce").GetComponentsInChildren<Image>(true);
        button__return = transform.Find("Title/button__return").GetComponent<Button>();
        text__position_num = transform.Find("Title/PositionNum/text__position_num").GetComponent<Text>();
        _rootCanvas = UINewManager.CameraCanvas.GetComponent<Canvas>();

        UGUI_EventListener.Get(button__return.gameObject).onClick = OnButtonClick;
        GameUtil.ForceClipping(_scrollRect.gameObject);

        // Each attack-order widget learns its child index; GetAttackOrder reads this array in
        // reverse.
        uiTeamAttackOrderArrary = transform.Find("HeroAttackOrder").GetComponentsInChildren<UI_Team_AttackOrder>(true);

        for (int i = 0; i < uiTeamAttackOrderArrary.Length; i++)
        {
            uiTeamAttackOrderArrary[i].SetIndex(i);
        }

        // The preview container holds both the 2D icon images and a RawImage for the rendered 3D
        // model; the drag code switches between them.
        ThreeDIconContainer = transform.Find("Camera_3DIcon").transform;
        image_heroiconFrame = ThreeDIconContainer.transform.Find("image__iconframe_green").GetComponent<Image>();
        imageheroicon = ThreeDIconContainer.transform.Find("IconMask/image__hero_icon").GetComponent<Image>();
        image_Mask = ThreeDIconContainer.transform.Find("IconMask").GetComponent<Image>();
    }
    #endregion
    #region OnOpenWindow
    protected override void OnOpenWindow(params object[] objects)
    {
        // With no argument the screen opens the main formation (None). The mode is static, so it
        // stays readable through AccessTeamTypeEnum after this screen closes.
        _accessTeamTypeEnum = objects != null && objects.Length > 0 ? (UI_Enum.Team_TypeEnum)objects[0] : UI_Enum.Team_TypeEnum.None;

        // Both secret modes share the secret data path; only GroupSecret also changes the build,
        // count, power and sending rules.
        isSecretField = _accessTeamTypeEnum == UI_Enum.Team_TypeEnum.GroupSecret || _accessTeamTypeEnum == UI_Enum.Team_TypeEnum.SingleSecret;

        // Order matters: TryLoadScence creates the manager the reset needs, InitData fills the
        // list whose count CreatHeroItemControllers matches, and the formation build looks heroes
        // up in the dictionary InitData filled.
        TryLoadScence();
        ResetFormationAndData();
        //初始化界面的描述数据
        InitData();
        CreatHeroItemControllers();

        // Secret mode starts with isRefresh false; the secret table event later runs the same path
        // with true.
        if (isSecretField)
        {
            OpenSecretFieldFormation(false);
        }
        else
        {
            OpenCommonFormation();
        }

        UpdateNewPosOpenDes();
        //相机动画结束时回执
        Logic_Main.Ui_main.ActiveUi_Dicrect(this, () =>
        {
            // Enabling the scene, resetting the scroll, allowing sounds and dispatching the
            // transfer all wait for the camera animation to finish.
            ClientSystem.Instance.GetSystem<System_UIScence>().EnableSence("Scene_Team");
            _scrollRect.verticalNormalizedPosition = 1f;
            canPlaySound = true;
            UiTeamTransfer_Dispatch();
        });
    }
    #endregion

    #region OnCloseWindow
    protected override void OnCloseWindow(bool arg)
    {
        base.OnCloseWindow(arg);
        // Clears the scene slots and drops the transfer on any close, not only on the return
        // button path.
        ClientSystem.Instance.GetSystem<System_UIScence>().DisableScence("Scene_Team");
        TeamScenceManager.ClearFormation();
        teamTransfer = null;
    }
    #endregion

    #region  Button回调函数
    private void OnButtonClick(GameObject go)
    {
        if (go == button__return.gameObject)
        {
            Btn__Return();
            return;
        }
    }
    #endregion

    private void Btn__Return()
    {
        // Group secret edits were already sent one by one in UpdateFormationDataToDatabase, so
        // only other modes send here, and only if something changed since opening.
        if (_isChanged && _accessTeamTypeEnum != UI_Enum.Team_TypeEnum.GroupSecret)
        {
            ClientDateBase.Instance().TeamData.SendFormationInfoToSever(isSecretField);
        }
        //接收传送参数
        bool _backoBackTo = UiTeamTransfer_BackToOrgin();
        ClientSystem.Instance.GetSystem<System_UIScence>().DisableScence("Scene_Team");
        // The transfer result tells CloseUi whether a caller screen is being returned to.
        UIManager.Instance.CloseUi<UI_Team>(_backoBackTo, true);
        _isChanged = false;
    }

    private void TryLoadScence()
    {

        // The manager and each slot controller's link to this screen are set up only when the
        // scene is first created; if the scene already exists, the manager from an earlier opening
        // is reused.
        if (!ClientSystem.Instance.GetSystem<System_UIScence>().HasCreat("Scene_Team"))
        {
            GameObject scence = ClientSystem.Instance.GetSystem<System_UIScence>().CreatScence("Scene_Team");
            scence.transform.position = new Vector3(1000, 1000, 1000);
            UI_Team_ScenceController[] allScenceCtrl = scence.transform.Find("Scene/model").GetComponentsInChildren<UI_Team_ScenceController>(true);
            Transform modelTrans = ClientSystem.Instance.GetSystem<System_UIScence>().GetScence("Scene_Team").transform.Find("Npc").transform;
            _teamScenceManager = new UiTeamScenceManager(modelTrans);
            for (int i = 0; i < allScenceCtrl.Length; i++)
            {
                allScenceCtrl[i].SetUiTeam(this);
            }
        }
    }

    private void ResetFormationAndData()
    {
        // Clears slots, the shared speed data and the heroes' on-formation flags before the
        // formation is rebuilt from server or secret data.
        _teamScenceManager.ClearFormation();
        UI_Team_OrignInfo.ClearSpeedData();
        ClientDateBase.Instance().HeroData.ClearnHeroOnFormationData();
    }

    private void InitData()
    {
        // Each open rebuilds the wrappers, so UI_Team_OrignInfo state from an earlier opening is
        // dropped; Dictionary.Add throws if two owned heroes share an id.
        _hasOwnedHeroInfoList = ClientDateBase.Instance().HeroData.HasOwnedHeroInfoList;
        OrignInfoDictionary.Clear();
        for (int i = 0; i < _hasOwnedHeroInfoList.Count; i++)
        {
            UI_Team_OrignInfo uiTeamOrignInfo = new UI_Team_OrignInfo(_hasOwnedHeroInfoList[i]);
            OrignInfoDictionary.Add(_hasOwnedHeroInfoList[i].Id, uiTeamOrignInfo);
        }
    }
    private void CreatHeroItemControllers()
    {
        int _totalHeroHave = _heroIconList.Count;
        // Trims surplus icons from the end, then adds missing ones, so the count equals the owned
        // hero count. For 8 icons and 5 heroes, indexes 7, 6 and 5 are destroyed; for 3 icons and
        // 5 heroes, two are created.
        for (int i = _totalHeroHave; i > _hasOwnedHeroInfoList.Count; i--)
        {
            Destroy(_heroIconList[i - 1].gameObject);
            _heroIconList.RemoveAt(i - 1);
        }

        for (int i = _heroIconList.Count; i < _hasOwnedHeroInfoList.Count; i++)
        {
            UI_Team_HeroControllers heroCtrl;
            heroCtrl = SingletonGeneric<ResMan>.Instance.AddUI<UI_Team_HeroControllers>("Widget_UI_Team_HeroToggle", ParentGameobject.transform, false);
            heroCtrl.SetUiTeam(this);
            _heroIconList.Add(heroCtrl);
        }
    }

    private void UpdateNewPosOpenDes()
    {
        int postionNumber = 0;
        // postionNumber is the count of unlocked slots, which is also the index of the next locked
        // one. With a level table of {1, 5, 10} and two slots open, the text shows level 10 and
        // slot 3; once every slot is open, the hint and its frame are hidden.
        IsMaxHeroNumbersOnFormation(out postionNumber);
        int[] vsTable = ClientDateBase.Instance().FunctionOpenData.TeamPostionOpenLvTable;
        if (postionNumber < vsTable.Length)
        {
            text__opendes.text =
            SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Team1003", false, false).Replace("%1",vsTable[postionNumber].ToString()).Replace("%2",(postionNumber + 1).ToString());
         
        }
        else
        {
            go_OpenFrame.gameObject.SetActive(false);
            text__opendes.gameObject.SetActive(false);

        }
    }
    private void OpenCommonFormation()
    {
        C_HeroInFo[] _Sever_vsTeamInfo = ClientDateBase.Instance().TeamData.instanceArrarys;
        BaseOpenFormation(_Sever_vsTeamInfo);
    }

    private void OpenSecretFieldFormation(bool isRefresh)
    {
        C_HeroInFo[] secretdata = null;
        // TeamData fills secretdata by ref; isRefresh is passed through unchanged.
        ClientDateBase.Instance().TeamData.FliterDataWhenOnSecretField(ref secretdata, isRefresh);
        BaseOpenFormation(secretdata);
    }

    private void BaseOpenFormation(C_HeroInFo[] formationData)
    {
        // The slot rebuild is followed by a refresh of the list, slot count and power, then the
        // list scrolls to its top.
        CreatCurrentFormation(formationData);
        RefreshWhenChanged();
        GameUtil.ForceClipping(_scrollRect.gameObject);
        _scrollRect.verticalNormalizedPosition = 1f;
    }

    private void CreatCurrentFormation(C_HeroInFo[] formationData)
    {
        // Group secret mode takes its own path, which also places entries the player cannot edit.
        if (_accessTeamTypeEnum == UI_Enum.Team_TypeEnum.GroupSecret)
        {
            CreatGroupSecretFieldFormation(formationData);
            return;
        }
        // The array index is the slot index; null entries and heroes missing from the owned
        // dictionary are skipped.
        for (int i = 0; i < formationData.Length; i++)
        {
            if (formationData[i] != null && OrignInfoDictionary.ContainsKey(formationData[i].Id))
            {
                _teamScenceManager.OnFormation(OrignInfoDictionary[formationData[i].Id], i, true);
            }
        }
    }

    private void CreatGroupSecretFieldFormation(C_HeroInFo[] formationData)
    {
        // The first pass empties slots whose entry is null, so heroes left from an earlier refresh
        // are cleared.
        for (int i = 0; i < formationData.Length; i++)
        {
            if (formationData[i] == null)
            {
                _teamScenceManager.OffFormation(i);
            }
        }

        for (int i = 0; i < formationData.Length; i++)
        {
            if (formationData[i] != null)
            {
                // In slots the player may fill, the model is replaced only when a different hero
                // is there, so an unchanged hero is not reloaded on refresh; other slots go to
                // SecretFieldTeamMateOnFormation.
                if (TeamScenceManager.CanOnFormation(i))
                {
                    int heroid = _teamScenceManager.GetHeroIdOnTargetPosition(i);
                    if (heroid == -1 || (heroid != formationData[i].Id))
                    {
                        _teamScenceManager.OffFormation(i);
                        _teamScenceManager.OnFormation(OrignInfoDictionary[formationData[i].Id], i, false);
                    }
                }
                else
                {
                    _teamScenceManager.SecretFieldTeamMateOnFormation(formationData[i], i);
                }
            }
        }
    }

    public UI_Team_AttackOrder GetAttackOrder(int index)
    {
        // Reversed lookup: index 0 reads the element at 5 and index 5 the element at 0.
        return uiTeamAttackOrderArrary[5 - index];
    }

    private void RefreshOrderSpeed(object _object)
    {
        _teamScenceManager.RefreshOrderSpeed();
    }

    private void RefreshSecretFiled_GroupForamtion(object _object)
    {
        // Table updates are ignored unless this screen is active and showing a secret formation.
        if (!isActiveAndEnabled || !isSecretField)
            return;
        OpenSecretFieldFormation(true);
    }
    //刷新数据
    private void RefreshWhenChanged()
    {
        // Runs after every placement change and formation rebuild: icon list first, then slot
        // count and power.
        UpdateUiList();
        UpdateFormationNumberState();
        UpdateFormationPower();
    }

    private void UpdateFormationNumberState()
    {

        int postionMaxNumber = 0;
        // Group secret mode counts heroes from the secret table; other modes count icons whose
        // hero is not free. Team1002 gets that count as %1 and the unlocked slot count as %2.
        IsMaxHeroNumbersOnFormation(out postionMaxNumber);
        int totalHeroNumber = 0;
        if (_accessTeamTypeEnum == UI_Enum.Team_TypeEnum.GroupSecret)
        {
            totalHeroNumber = ClientDateBase.Instance().SecretTable.GetOurHeroCount();
        }
        else
        {
            totalHeroNumber = TotalHeroNumsInPostion();
        }
        text__position_num.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Team1002", false, false).
            Replace("%1", totalHeroNumber.ToString()).Replace("%2", postionMaxNumber.ToString());
    }

    private void UpdateFormationPower()
    {
        int _powerCount = 0;
        // Group secret power comes from the secret table; otherwise it sums HeroPower of owned
        // heroes whose IsInTeamPositionArrary is 1.
        if (_accessTeamTypeEnum == UI_Enum.Team_TypeEnum.GroupSecret)
        {
            _powerCount = ClientDateBase.Instance().SecretTable.GetOurFightValue();
        }
        else
        {
            for (int j = 0; j < _hasOwnedHeroInfoList.Count; j++)
            {
                if (_hasOwnedHeroInfoList[j].IsInTeamPositionArrary == 1)
                {
                    _powerCount += _hasOwnedHeroInfoList[j].HeroPower;
                }
            }
        }
        UI_Behaviour_Helper.UpdatePowerShow(image__powers, _powerCount);
    }

    private void UpdateUiList()
    {
        // Sorting changes which hero each icon shows, so icons are rebound by position on every
        // refresh; an icon whose hero has no wrapper keeps its old content.
        UI_TeamUtil.SortHeroInfoList(ref _hasOwnedHeroInfoList);
        for (int i = 0; i < _heroIconList.Count; i++)
        {
            UI_Team_OrignInfo info = null;
            OrignInfoDictionary.TryGetValue(_hasOwnedHeroInfoList[i].Id, out info);
            if (info != null)
            {
                _heroIconList[i].OpenWindow(info, _accessTeamTypeEnum);
            }
        }
    }

    /// <summary>
    /// Returns true only when at least two owned heroes are flagged in the team, so
    /// SetHeroLeaveArrary refuses to remove the last one.
    /// </summary>
    private bool HasHeroOnFormation()
    {
        int count = 0;
        for (int i = 0; i < _hasOwnedHeroInfoList.Count; i++)
        {
            if (_hasOwnedHeroInfoList[i].IsInTeamPositionArrary == 1)
            {
                count++;
            }
        }
        return count > 1;
    }

    /// <summary>
    /// Counts unlocked slots by walking the level table in order and stopping at the first level
    /// above the player's: with table {1, 5, 10} and level 7 the count is 2. Returns true when that
    /// count exceeds the placed heroes, meaning an unlocked slot is still free.
    /// </summary>
    private bool IsMaxHeroNumbersOnFormation(out int maxcount)
    {
        int postionMaxNumber = 0;
        int[] vsTable = ClientDateBase.Instance().FunctionOpenData.TeamPostionOpenLvTable;

        for (int i = 0; i < vsTable.Length; i++)
        {
            if (ClientDateBase.Instance().PlayerInfoData.Lv >= vsTable[i])
                postionMaxNumber = i + 1;
            else
                break;
        }
        maxcount = postionMaxNumber;
        return (postionMaxNumber > TotalHeroNumsInPostion());
    }

    /// <summary>
    /// Counts placed heroes through the icon list, dereferencing each icon's OriginInfo.
    /// </summary>
    private int TotalHeroNumsInPostion()
    {
        int totalHeroNumber = 0;
        for (int i = 0; i < _heroIconList.Count; i++)
        {
            if (!_heroIconList[i].OriginInfo.IsFree)
            {
                totalHeroNumber++;
            }
        }
        return totalHeroNumber;
    }

    private void UpdateFormationDataToDatabase(int index, UI_Team_OrignInfo info, bool canSend)
    {

        // A null info writes an empty slot. In group secret mode the change is sent at once when
        // canSend is true; a move writes two slots and sends only with the second.
        ClientDateBase.Instance().TeamData.UpdateTeamInfoByClient(isSecretField, index, info != null ? info.CHeroInFo : null);
        _isChanged = true;
        if (_accessTeamTypeEnum == UI_Enum.Team_TypeEnum.GroupSecret && _isChanged)
        {

            if (canSend)
                ClientDateBase.Instance().TeamData.SendFormationInfoToSever(true);
        }
    }

    ////////////
    //拖放代码区//
    ////////////
    #region 拖放方法、更新预制体现实位置
    public void OnDrag(UI_Team_OrignInfo info)
    {
        // The state chosen below is what OnEndDrag reads when the drop hits no slot.
        _teamDragStateEnum = UI_Enum.Team_DragStateEnum.None;
        // Maps the pointer to a world point on the root canvas plane and moves the preview there.
        RectTransformUtility.ScreenPointToWorldPointInRectangle(
        _rootCanvas.transform as RectTransform, Input.mousePosition, _rootCanvas.worldCamera, out _result);
        UpdateThreeDIconContainerPosition(_result);
        // Left of the list's vertical scrollbar counts as over the hero list: the preview shows
        // the 2D icon and a release there removes a scene hero; elsewhere it shows the 3D model.
        if (_result.x < _scrollRect.verticalScrollbar.transform.position.x)
        {
            UpdateShowUi(info);
            _teamDragStateEnum = UI_Enum.Team_DragStateEnum.BackToUI;
        }
        else
        {
            UpdateShowPrefab(info);
            _teamDragStateEnum = UI_Enum.Team_DragStateEnum.BackToScence;
        }
    }

    public void OnEndDrag(bool isFromUi, UI_Team_OrignInfo info, UI_Team_ScenceController self)
    {
        // Only a hit on an object named Ui_scene_02 counts as a slot; its controller supplies the
        // slot index.
        Ray _ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit _hit;
        if (Physics.Raycast(_ray, out _hit, Mathf.Infinity) && _hit.transform.name == "Ui_scene_02")
        {
            UI_Team_ScenceController hitScenceCtrl = _hit.transform.GetComponent<UI_Team_ScenceController>();
            AudioManager.Instance.Play__Sound(MusicEnum.TeamInArrary, false);
            // Locked slot: a dragged scene hero is shown again in its old slot and nothing else
            // changes.
            if (!TeamScenceManager.CanOnFormation(hitScenceCtrl.Index))
            {
                if ((isFromUi == false) && (self.ScenceHeroPrefab != null))
                {
                    self.ScenceHeroPrefab.SetActive(true);
                }
                Clear3DCameraPrefab();
                return;
            }
            if (isFromUi)
            {
                // From the list only free heroes are placed: an empty slot goes through the
                // slot-limit check, while an occupied slot is replaced without it since the count
                // stays the same. A placed hero dragged from the list changes nothing.
                if (info.IsFree && hitScenceCtrl.OrignInfo == null)
                    SetHeroOnNullPostion(info, hitScenceCtrl.Index);
                else if (info.IsFree && (!hitScenceCtrl.OrignInfo.IsFree))
                {
                    SetHeroOnDirtyposition(info, hitScenceCtrl.Index);
                }
            }
            else
            {
                // Same parent name means the drop landed on its own slot, and then only the model
                // is shown again.
                if (_hit.transform.parent.name != self.transform.parent.name)
                {
                    if (hitScenceCtrl.OrignInfo != null)
                        SetHeroTransferWithDirtyPostion(self, hitScenceCtrl);
                    else if (hitScenceCtrl.OrignInfo == null)
                        SetHeroTransferWithNullPostion(self, hitScenceCtrl);

                    // The target slot is written without sending and the source slot with sending,
                    // so one send covers the move.
                    UpdateFormationDataToDatabase(hitScenceCtrl.Index, hitScenceCtrl.OrignInfo, false);
                    UpdateFormationDataToDatabase(self.Index, self.OrignInfo, true);
                }
                self.ScenceHeroPrefab.SetActive(true);
            }
        }
        else
        {
            // A miss after a scene drag removes the hero only if the pointer was last over the
            // list, else its model is shown again; a miss from the list does nothing.
            if (!isFromUi)
            {
                if (_teamDragStateEnum == UI_Enum.Team_DragStateEnum.BackToUI)
                {
                    SetHeroLeaveArrary(info, self);
                }
                else if (self.ScenceHeroPrefab != null)
                {
                    self.ScenceHeroPrefab.SetActive(true);
                }
            }
        }
        Clear3DCameraPrefab();
    }

    private void UpdatePrefabBy3DCamera(C_HeroInFo info)
    {
        // Loads once per drag. After Destroy in Clear3DCameraPrefab the field compares equal to
        // null under Unity's object equality, so the next drag loads afresh.
        if (_prefab3D != null)
        {
            return;
        }
        _prefab3D = SingletonGeneric<ResMan>.Instance.Load3DPrefab(info.Id, null, new Vector3(0.8f, 0.8f, 0.8f), -1, true);

        RTManager.AddRenderTexture(ThreeDIconContainer.gameObject, _prefab3D, RenderTextureType.Team);

    }

    private void Clear3DCameraPrefab()
    {
        if (_prefab3D != null)
        {
            Destroy(_prefab3D);
        }
        ThreeDIconContainer.gameObject.SetActive(false);
    }

    private void UpdateThreeDIconContainerPosition(Vector3 position)
    {
        ThreeDIconContainer.position = position;
        ThreeDIconContainer.gameObject.SetActive(true);
    }

    private void UpdateShowUi(UI_Team_OrignInfo origninfo)
    {
        // 2D mode: hides the RawImage holding the 3D render and shows the hero icon, its mask and
        // its colored frame.
        ThreeDIconContainer.gameObject.SetActive(true); ThreeDIconContainer.GetComponent<RawImage>().enabled = false;
        imageheroicon.sprite = SingletonGeneric<ResMan>.Instance.LoadSprite("Icon/HeroIcon/" + origninfo.CHeroInFo.HeroIcon);
        SingletonGeneric<ResMan>.Instance.LoadHeroFrameColor(origninfo.CHeroInFo.HeroColor, image_heroiconFrame);
        image_Mask.enabled = true;
        imageheroicon.enabled = true;
        image_heroiconFrame.enabled = true;
    }

    private void UpdateShowPrefab(UI_Team_OrignInfo origninfo)
    {

        // 3D mode: the reverse of UpdateShowUi, then loads the model if this drag has none yet.
        ThreeDIconContainer.gameObject.SetActive(true); ThreeDIconContainer.GetComponent<RawImage>().enabled = true;
        image_Mask.enabled = false;
        imageheroicon.enabled = false;
        image_heroiconFrame.enabled = false;
        UpdatePrefabBy3DCamera(origninfo.CHeroInFo);
    }
    #endregion

    #region 阵列修改功能 、  进入战斗、队伍阵列更新队伍保存数据、阵列修改操作的方法合集

    /// <summary>
    /// Toggles a hero by tap: a free hero goes to a free slot chosen by the manager, given the
    /// guide position or -1; a placed hero leaves the slot found by its id. Nothing happens when no
    /// slot is found.
    /// </summary>
    public void AutoOn_OffArrary(UI_Team_OrignInfo info)
    {
        if (info.IsFree)
        {
            int index = _teamScenceManager.GetRandomFreePosition(guidesystem__positionId);
            if (index != -1)
            {
                SetHeroOnNullPostion(info, index);
            }
        }
        else
        {
            UI_Team_ScenceController hitScenceCtrl = _teamScenceManager.GetTargetPosition(info.CHeroInFo.Id);
            if (hitScenceCtrl)
            {
                SetHeroLeaveArrary(info, hitScenceCtrl);
            }
        }
    }


    private void SetHeroOnNullPostion(UI_Team_OrignInfo info, int index)
    {
        int _maxcount = 0;
        if (!IsMaxHeroNumbersOnFormation(out _maxcount))
        {
            // Refuses when no unlocked slot is free. The tip fills %1 from a fixed string array
            // indexed by the unlocked slot count and %2 with the next slot number: a count of 2
            // picks the third string and slot 3.
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Team1003", false, false).Replace("%1", new string[] { "1", "2", "3", "7", "11", "15" }[_maxcount]).Replace("%2", (_maxcount + 1).ToString()));
            return;
        }
        UpdateHeroOnTeamArrary(info, index);
        RefreshWhenChanged();
        CheckGudieSystem(info.CHeroInFo);
    }

    private void SetHeroOnDirtyposition(UI_Team_OrignInfo info, int index)
    {
        // Clears the current occupant first; the new hero then takes the same index.
        TeamScenceManager.OffFormation(index);
        UpdateHeroOnTeamArrary(info, index);
        RefreshWhenChanged();
    }

    private void SetHeroTransferWithNullPostion(UI_Team_ScenceController self, UI_Team_ScenceController hitScenceCtrl)
    {
        // Moves the same model to the target slot's local position; the target takes over the info
        // and the source is cleared.
        self.ScenceHeroPrefab.transform.localPosition = UI_TeamUtil.GetPrefabPosition(hitScenceCtrl.Index);
        hitScenceCtrl.ScenceHeroPrefab = self.ScenceHeroPrefab;
        hitScenceCtrl.UpdateOrginInfo(self.OrignInfo);
        self.ClearOrginInfo();
    }

    private void SetHeroTransferWithDirtyPostion(UI_Team_ScenceController self, UI_Team_ScenceController hitScenceCtrl)
    {

        // Swaps world positions, model references and infos between the two slots through
        // temporaries, then shows the model the target slot now holds.
        GameObject _selfPrefab = self.ScenceHeroPrefab;
        Vector3 _selfPos = _selfPrefab.transform.position;
        _selfPrefab.transform.position = hitScenceCtrl.ScenceHeroPrefab.transform.position;
        hitScenceCtrl.ScenceHeroPrefab.transform.position = _selfPos;
        self.ScenceHeroPrefab = hitScenceCtrl.ScenceHeroPrefab;
        hitScenceCtrl.ScenceHeroPrefab = _selfPrefab;
        UI_Team_OrignInfo _selfInfo = self.OrignInfo;
        self.UpdateOrginInfo(hitScenceCtrl.OrignInfo);
        hitScenceCtrl.UpdateOrginInfo(_selfInfo);
        hitScenceCtrl.ScenceHeroPrefab.SetActive(true);
    }

    private void SetHeroLeaveArrary(UI_Team_OrignInfo info, UI_Team_ScenceController hitScenceCtrl)
    {
        int _selfHeroID = info.CHeroInFo.Id;
        // Below level 16 the two listed hero ids cannot leave; the tip shows and the model is
        // shown again.
        if (ClientDateBase.Instance().PlayerInfoData.Lv < 16)
        {
            if (_selfHeroID == 10001008 || _selfHeroID == 10002004)
            {
                ErrorDialog.ShowTips_Language("Team1004");
                hitScenceCtrl.ScenceHeroPrefab.SetActive(true);
                return;
            }
        }
        // Otherwise removal needs another hero in the team; on refusal the model is restored and
        // Team1001 is shown.
        if (HasHeroOnFormation())
        {
            UpdateHeroOffTeamArrary(hitScenceCtrl.Index);
            RefreshWhenChanged();
        }
        else
        {
            hitScenceCtrl.ScenceHeroPrefab.SetActive(true);
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Team1001", false, false));
        }
    }
    private void UpdateHeroOnTeamArrary(UI_Team_OrignInfo info, int index)
    {
        // Scene first, then data, with sending enabled.
        _teamScenceManager.OnFormation(info, index, false);
        UpdateFormationDataToDatabase(index, info, true);
    }

    private void UpdateHeroOffTeamArrary(int index)
    {
        _teamScenceManager.OffFormation(index);
        UpdateFormationDataToDatabase(index, null, true);
    }
    #endregion
    //多语言变动相关
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        // UpdateNewPosOpenDes reads text__opendes and go_OpenFrame, which are found here.
        Text__herolist = transform.Find("HeroList/Title/text__title").GetComponent<Text>();
        Text__fightpower = transform.Find("Title/FightForceFrame/text__fightingForce").GetComponent<Text>();
        text__opendes = transform.Find("Title/PositionNum/text__opendes").GetComponent<Text>();
        Text__teamtoptitle = transform.Find("Title/text__title").GetComponent<Text>();

        go_OpenFrame = transform.Find("Title/PositionNum/OpenFrame").gameObject;
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Applies localized strings by key to the list, power and top titles.
        SetLanguageImage(Text__herolist, "TeamUI1002", false);
        SetLanguageImage(Text__fightpower, "CommonUI1027", false);
        SetLanguageImage(Text__teamtoptitle, "TeamUI1001", false);
    }
}
