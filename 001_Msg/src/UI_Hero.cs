/*
 * Shows the hero screen. A job tab filters and sorts heroes into a scroll view, and selecting one
 * loads its 3D scene and model. The view button switches to a detail mode where sub-panels slide
 * in and out with DOTween and a camera tween, and the arrow buttons cycle through heroes.
 * CurrentHero, _currentPanel and the owned/not-owned split lists are shared by list refresh, arrow
 * navigation and panel refresh, while isTweenBegin blocks overlapping transitions. Upgrade,
 * rising-star, rune and equip-info panels are loaded asynchronously on first request and opened
 * from the load callback. Server replies arrive in MsgCallBack, which refreshes the affected
 * panels and plays an effect on the model.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Implements IGuideIsUiReady so the guide system, which registers it in UI_Awake under the type
/// name, can ask whether this window is ready and be told when each sub-panel has finished opening.
/// </summary>
public class UI_Hero : UI_Behaviour_Language, IGuideIsUiReady
{
    /// <summary>
    /// These names serve as child transform paths or async-load names, and are also compared with
    /// GuideMan's current request name when a panel finishes opening.
    /// </summary>
    private const string HeroEquip = "UI_Hero_HeroEquip";
    private const string HeroProperty = "UI_Hero_HeroProperty";
    private const string HeroInfo = "UI_Hero_HeroInfo";
    private const string HeroFunctionButton = "UI_Hero_FunctionButton";
    private const string HeroEquipInfo = "UI_Hero_EquipInfo";
    private const string HeroUpgrade = "UI_Hero_Upgrade";
    /// <summary>
    /// Shared y of the anchored arrow positions for most detail panels; EquipInfo and Rune use
    /// their own y values.
    /// </summary>
    private const float _arrowheight = -85f;

    private Button button__return;
    private Button button__view;
    private ScrollRect _scrollRect;
    private Text text__title;
    private Text text__hero_name_top;
    private Text text__hero_name;

    private Toggle toggle__all;
    private Toggle toggle__warrior;
    private Toggle toggle__warlock;
    private Toggle toggle__assassin;
    private Toggle toggle__wizard;
    private ToggleGroup m_toggleGroup;

    private Button arrow_left;
    private Button arrow_right;
    private RectTransform rt_arrowLeft;
    private RectTransform rt_arrowRight;

    /// <summary>
    /// Set by the tab toggle handlers before UpdateShowHeroList runs, which maps it to a job type
    /// number.
    /// </summary>
    private HeroTabEnum _currentHeroTab = HeroTabEnum.AllHero;

    /// <summary>
    /// HeroList means list mode; every other value names the detail panel in front. Written through
    /// the CurrentPanel setter so the arrows follow each change.
    /// </summary>
    [SerializeField]
    private HeroPanel_enum _currentPanel = HeroPanel_enum.HeroList;

    /// <summary>
    /// Camera local position and Euler rotation for list mode; the Des pair below is detail mode.
    /// The detail view raises the camera from y 0.66 to 1.30 and tilts it from x 358.01 to 4.90
    /// degrees.
    /// </summary>
    private readonly Vector3 orignPositon = new Vector3(0.66f, 0.66f, 3.8f);
    private readonly Vector3 orignRotation = new Vector3(358.01f, 180f, 0);
    private readonly Vector3 DesPositon = new Vector3(0.66f, 1.30f, 3.8f);
    private readonly Vector3 DesRotation = new Vector3(4.90f, 180f, 0f);
    /// <summary>
    /// Duration in seconds of the camera rotate and move tweens in SetCamera.
    /// </summary>
    private float cameranmation_time = 0.7f;
    private GameObject gameobject_camera;
    private RotationModelCtrl rotationModelCtrl;
    private C_HeroInFo _currentHero;
    /// <summary>
    /// Static, so the last selected id outlives this window and is readable through LastSelectId.
    /// </summary>
    private static int lastSelectedId = 0;

    /// <summary>
    /// Holds the on/off value of the last tab toggle event. OnCommonToggleValueChanged returns
    /// early when an on-event arrives while it is already true, leaving it set.
    /// </summary>
    private bool isToggleRepeat = false;

    #region unless hero-panel

    /// <summary>
    /// Serialized, but OnInitWindow overwrites it with the HMScrollView found on the list's
    /// ScrollRect.
    /// </summary>
    [SerializeField]
    private HMScrollView mHmScrollView;

    private UI_Hero_HeroInfo _uiHeroHeroInfo;
    private UI_Hero_HeroProperty _heroProperty;

    //装备部分：
    private UI_Hero_HeroEquip _uiHeroHeroEquip;

    private UI_Hero_HeroSkill _uiHeroHeroSkill;
    private UI_Rune _uiRune;

    private UI_Hero_RisingStar _uiHeroRisingStar;
    private UI_Hero_FunctionButton _uiHeroFunctionButton;
    private UI_Hero_Upgrade _uiHeroUpgrade;
    private UI_Hero_EquipInfoController _uiHeroEquipInfoController;
    #endregion

    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        // Ready only while this window's GameObject is active and the camera of its effect canvas
        // is enabled; the name argument is not consulted.
        return CacheGameObject.activeSelf && UIManager.Instance.GetUiEffectcanvas(typeof(UI_Hero).Name).worldCamera.enabled;
    }


    /// <summary>
    /// True only while UpdateShowHeroList(true) restores the previous selection. While it is true,
    /// OnHeroItem__ToggleValueChanged ignores events, so restoring does not reload the scene.
    /// </summary>
    private bool IsbackToPrevWindow = false;

    /// <summary>
    /// Heroes of the current tab after SortHeroList. This is the list given to the scroll view.
    /// </summary>
    private List<C_HeroInFo> _currentShowHeroList;

	/// <summary>
	/// _currentShowHeroList split by IsOwned, in the same order. Arrow navigation cycles only
	/// inside the half that holds CurrentHero, so flipping never crosses between owned and
	/// not-owned heroes.
	/// </summary>
	private List<C_HeroInFo> _hasOwnedList = new List<C_HeroInFo>();
	private List<C_HeroInFo> _notOwnedList = new List<C_HeroInFo>();

    /// <summary>
    /// When false, TryInitSkillShow does nothing when a hero model finishes loading.
    /// </summary>
    [SerializeField]
    private bool canActiveSkillShow = false;

    /// <summary>
    /// Equipment slot last chosen. OpenEquipInfoPanel keeps it when called with a position of zero
    /// or less, such as -1 when flipping heroes.
    /// </summary>
    private int currentEqpPosition = 0;
    /// <summary>
    /// Ids of heroes whose detail view has been opened in this window. JudgeHasOpened uses it to
    /// decide whether sub-panels are reset and whether they refresh before or after sliding in.
    /// </summary>
    private List<int> hasOpenedHeroIdList = new List<int>();
    private int lastshowHeroId;

    /// <summary>
    /// 获取heroid对应英雄ScrollITem的toggle，主要用于新手引导系统
    /// </summary>
    /// <param name="heroid"></param>
    /// <returns></returns>
    public GameObject GetToggleByHeroId__GuideSystem(int heroid)
    {
        // Checks only the first 10 scroll item slots, skipping empty ones, and returns the first
        // toggle matching heroid. If none matches, it logs an error and returns null.
        Toggle toggle = null;
        for (int i = 0; i < 10; i++)
        {
            if (mHmScrollView.GetScrollItem<UI_Hero_HeroItem>(i) == null) continue;
            toggle = mHmScrollView.GetScrollItem<UI_Hero_HeroItem>(i).GetToggleFrom__HeroID(heroid);
            if (toggle != null)
            {
                return toggle.gameObject;
            }
        }
        Debug.LogError("英雄ID号   " + heroid + "   数据异常");
        return null;
    }

    #region public
    /// <summary>
    /// Set-only. Assigning the value already held does nothing, so the arrows are repositioned only
    /// when the panel really changes.
    /// </summary>
    private HeroPanel_enum CurrentPanel
    {
        set {
            if (_currentPanel == value)
                return;
            _currentPanel = value;
            UpdateArrowPosition();
        }
    }

    public C_HeroInFo CurrentHero
    {
        get { return _currentHero; }
        // The value must be non-null, because its Id is copied into the static lastSelectedId.
        set
        {
            _currentHero = value;
            lastSelectedId = _currentHero.Id;
        }
    }

    public static int LastSelectId { get { return lastSelectedId; } }

    public UI_Hero_HeroInfo UiHeroHeroInfo {
        get {
            return _uiHeroHeroInfo;
        }
    }

    public UI_Hero_HeroEquip UiHeroHeroEquip {
        get {
            return _uiHeroHeroEquip;
        }
    }

    public UI_Hero_EquipInfoController UiHeroEquipInfoController {
        get {
            return _uiHeroEquipInfoController;
        }
    }

    public override UICanvasType GetCanvasType()
    {
        return UICanvasType.EffectCanvas;
    }

    /// <summary>
    /// Selection callback from a hero item. It updates the name label, loads the hero's scene and
    /// model, and resets the top texts, except while the previous selection is being restored.
    /// </summary>
    public void OnHeroItem__ToggleValueChanged(C_HeroInFo inFo)
    {
        if (IsbackToPrevWindow)
            return;
        CurrentHero = inFo;
        text__hero_name.text = inFo.Name;
        LoadScenceAndHeroPrefab(inFo);
        // Null only switches the title and name-label visibility. In list mode the title shows; in
        // detail mode the method returns before recoloring.
        SetHeroTopText(null);

    }
    #endregion

    /// <summary>
    /// Fetches every child by a fixed path, so renaming a node in the prefab breaks this. The
    /// toggles and button__view must be found before InitlanguageImageComponent, which reads both.
    /// </summary>
    protected override void OnInitWindow()
    {
        button__return = transform.Find("Title/button__return").GetComponent<Button>();
        button__view = transform.Find("HeroList/button__view").GetComponent<Button>();
        text__hero_name_top = transform.Find("Title/text__hero_name").GetComponent<Text>();
        text__title = transform.Find("Title/text__title").GetComponent<Text>();
        text__hero_name = transform.Find("HeroList/HeroNameBg/text__hero_name").GetComponent<Text>();
        _scrollRect = transform.Find("HeroList/HeroList/ScrollRect").GetComponent<ScrollRect>();

        // Toggle 初始化：
        toggle__all = transform.Find("HeroList/toggle_group/toggle__all").GetComponent<Toggle>();
        toggle__warrior = transform.Find("HeroList/toggle_group/toggle__warrior").GetComponent<Toggle>();
        toggle__warlock = transform.Find("HeroList/toggle_group/toggle__warlock").GetComponent<Toggle>();
        toggle__assassin = transform.Find("HeroList/toggle_group/toggle__assassin").GetComponent<Toggle>();
        toggle__wizard = transform.Find("HeroList/toggle_group/toggle__wizard").GetComponent<Toggle>();
        m_toggleGroup = transform.Find("HeroList/HeroList/ScrollRect/AllHeroes").GetComponent<ToggleGroup>();
        
        arrow_left = transform.Find("Image_Arrow_left").GetComponent<Button>();
        arrow_right = transform.Find("Image_Arrow_right").GetComponent<Button>();
        
        rt_arrowLeft = arrow_left.GetComponent<RectTransform>();
        rt_arrowRight = arrow_right.GetComponent<RectTransform>();

        mHmScrollView = transform.Find("HeroList/HeroList/ScrollRect").GetComponent<HMScrollView>();

        // Each tab toggle has its own handler. The handler sets _currentHeroTab between the shared
        // before and after steps.
        toggle__all.onValueChanged.AddListener(OnToggleAllHeroValueChanged);
        toggle__warrior.onValueChanged.AddListener(OnToggleWarriorValueChanged);
        toggle__warlock.onValueChanged.AddListener(OnToggleWarlockValueChanged);
        toggle__assassin.onValueChanged.AddListener(OnToggleAssassinValueChanged);
        toggle__wizard.onValueChanged.AddListener(OnToggleWizardValueChanged);

        rotationModelCtrl = transform.Find("DragBg").GetOrAddComponent<RotationModelCtrl>();

        // All four buttons share OnClick, which branches on the clicked GameObject.
        UGUI_EventListener.Get(button__return.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__view.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(arrow_left.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(arrow_right.gameObject).onClick = OnClick;

        // Removed again in UI_OnDestroy.
        UIEventManager.AddListener(UIDefine.Event_heroTipsCallBack, TipsCallBack);

        InitlanguageImageComponent();

        // These replies come back through MsgCallBack. SC_HERO_UPGRADE_QUALITY is registered
        // separately, once the rising-star panel has loaded.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_HERO_ADD_EXP, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_HERO_DECOMPOSE, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_HERO_RUNE_INLAY, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_EQUIP_ALL_UPGRADE, this);

        // The sub-panels that always exist are found here. SetUiHero gives them a back-reference,
        // which they use to call this window's public DoTween and TryOpen methods.
        _uiHeroHeroEquip = transform.Find(HeroEquip).GetComponent<UI_Hero_HeroEquip>();
        _heroProperty = transform.Find(HeroProperty).GetComponent<UI_Hero_HeroProperty>();
        _uiHeroHeroSkill = transform.Find("UI_Hero_HeroProperty/UI_SkillLevelup_SkillInfo").GetComponent<UI_Hero_HeroSkill>();
        _uiHeroHeroInfo = transform.Find(HeroInfo).GetComponent<UI_Hero_HeroInfo>();
        _uiHeroFunctionButton = transform.Find(HeroFunctionButton).GetComponent<UI_Hero_FunctionButton>();
        _uiHeroFunctionButton.SetUiHero(this);
        _heroProperty.SetUiHero(this);
        _uiHeroHeroEquip.SetUiHero(this);
        _uiHeroHeroSkill.SetUiHero(this);
        // Arrows are hidden in list mode; Btn__ViewOnClick shows them.
        ArrowState(false);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        // Toggle.isOn raises onValueChanged only when the value changes. The explicit Invoke
        // therefore rebuilds the list even when the all-heroes tab was already on.
        toggle__all.isOn = true;
        //立即刷新界面：
        toggle__all.onValueChanged.Invoke(true);
        canPlaySound = true;
        // The guide system is asked to continue only after the main UI has activated this window.
        Logic_Main.Ui_main.ActiveUi_Dicrect(this,() =>
        {
            RequestGuideSystem(null);
        });
    }

    protected override void UI_Awake()
    {
        base.UI_Awake();
        // Registered under the type name that IsGuideSystemReady is queried with, and unregistered
        // in UI_OnDestroy.
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Hero).Name, this);
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        UIEventManager.RemoveListener(UIDefine.Event_heroTipsCallBack, TipsCallBack);
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Hero).Name);
    }

    protected override void OnCloseWindow(bool arg)
    {
        base.OnCloseWindow(arg);
        // Closing from detail mode first runs the return path, so panels, arrows and the list
        // selection are back in list state before the hero scene is destroyed.
        if (_currentPanel != HeroPanel_enum.HeroList)
            Btn__RetrunOnClick();
        ClientSystem.Instance.GetSystem<System_UIScence>().DestroyHeroScence();
    }

    private void OnClick(GameObject go)
    {
        if (go == button__return.gameObject)
        {
            //上一步按钮
            Btn__RetrunOnClick();
        }
        else if (go == button__view.gameObject)
        {
            //详细属性按钮
            Btn__ViewOnClick();
        }
        else if (go == arrow_left.gameObject)
        {
            // Clicking the left arrow calls Right, which moves to the next hero. The right arrow
            // calls Left, which moves to the previous one.
            Right();
        }
        else if (go == arrow_right.gameObject)
        {
            Left();
        }
    }

    private void SetHeroTopText(C_HeroInFo inFo)
    {
        // List mode shows the window title. Detail mode shows the hero name tinted by HeroColor.
        if (_currentPanel == HeroPanel_enum.HeroList)
        {
            text__title.enabled = true;
            text__hero_name_top.enabled = false;
        }
        else
        {
            text__title.enabled = false;
            text__hero_name_top.enabled = true;

            if (inFo == null)
                return;

            Color col;
            // HeroColor values 1 to 5 each pick a fixed color, and any other value gets the same
            // green as 1. For example, 2 gives RGB (0, 211, 255) out of 255.
            switch (inFo.HeroColor)
            {
                case 1:
                    col = new Color(96 / 255f, 255 / 255f, 0 / 255f);
                    break;
                case 2:
                    col = new Color(0 / 255f, 211 / 255f, 255 / 255f);
                    break;
                case 3:
                    col = new Color(174 / 255f, 0 / 255f, 255 / 255f);

                    break;
                case 4:
                    col = new Color(255 / 255f, 24 / 255f, 24 / 255f);

                    break;
                case 5:
                    col = new Color(255 / 255f, 255 / 255f, 0 / 255f);

                    break;
                default:
                    col = new Color(96 / 255f, 255 / 255f, 0 / 255f);

                    break;
            }
            // A DOColor tween with duration 0 applies the color immediately, through DOTween
            // instead of setting the color directly.
            text__hero_name_top.DOColor(col, 0);
            text__hero_name_top.text = inFo.Name;
        }
    }

    /// <param name="isbackToPrevWindow">是否返回上一个菜单</param>
    private void UpdateShowHeroList(bool isbackToPrevWindow)
    {
        // Called with true only from the return path. The flag stays set until the end of this
        // method.
        IsbackToPrevWindow = isbackToPrevWindow;
        int showType = -1;
        // Tab to job type number: AllHero 5, Warrior 1, Warlock 2, Assassin 3, Wizard 4. The
        // number is passed straight to GetHeroListByHeroJobType.
        switch (_currentHeroTab)
        {
            case HeroTabEnum.AllHero:
                showType = 5;
                break;
            case HeroTabEnum.Warrior:
                showType = 1;
                break;
            case HeroTabEnum.Warlock:
                showType = 2;
                break;
            case HeroTabEnum.Assassin:
                showType = 3;
                break;
            case HeroTabEnum.Wizard:
                showType = 4;
                break;
        }

        _currentShowHeroList = ClientDateBase.Instance().HeroData.GetHeroListByHeroJobType(showType);
        // Sorted in place through ref, so the scroll view, the split lists and the index lookups
        // all see the same order.
        ClientDateBase.Instance().HeroData.SortHeroList(ref _currentShowHeroList);

        // Re-split on every rebuild so arrow navigation matches the new tab and the current
        // ownership.
        FliterHeroList(_currentShowHeroList,ref _hasOwnedList, ref _notOwnedList);

        // When restoring, CurrentHero is kept and located in the new list, and GetHeroIndex__Total
        // returns -1 if it is absent. Otherwise the first hero becomes current; an empty list
        // leaves CurrentHero unchanged and the index at 0.
        int indexToSkip = 0;
        if (IsbackToPrevWindow){
			indexToSkip = GetHeroIndex__Total();
        }else if (_currentShowHeroList.Count > 0){
            CurrentHero = _currentShowHeroList[0];
        }

        // Data is set first, then the view scrolls to the chosen index, then that item's toggle is
        // turned on.
        mHmScrollView.SetDataList(_currentShowHeroList);
        mHmScrollView.SkipToIndex(indexToSkip);
        mHmScrollView.GetScrollItem<UI_Common_HeroItem>(indexToSkip).SetToggleOn();
        // Cleared only after SetToggleOn, so any selection callback raised while restoring still
        // sees the flag and returns early.
        IsbackToPrevWindow = false;
    }

    private void FliterHeroList(List<C_HeroInFo> total, ref List<C_HeroInFo> hasOwned, ref List<C_HeroInFo> noOwned){

        // Both output lists are cleared first, so repeated calls never duplicate entries. Order
        // follows total.
        hasOwned.Clear();
        noOwned.Clear();
        for (int i = 0; i < total.Count; i++)
        {
            if(total[i].IsOwned){
                hasOwned.Add(total[i]);
            }else{
                noOwned.Add(total[i]);
            }
        }
    }

    private int GetHeroIndex__Total(){
        // Position of CurrentHero in the full sorted list, used to scroll back to it.
        return GetHeroIndexUtil(CurrentHero.Id, _currentShowHeroList);
    }

    /// <summary>
    /// Position inside the hero's own half. For example, with full list [A owned, B not owned, C
    /// owned], the owned half is [A, C], so C gives 1.
    /// </summary>
    private int GetHeroIndex__Range(C_HeroInFo info){
        if(info.IsOwned){
            return GetHeroIndexUtil(info.Id, _hasOwnedList);
        }else{
            return GetHeroIndexUtil(info.Id, _notOwnedList);
        }
    }

    private int GetHeroIndexUtil(int id, List<C_HeroInFo> infoList){
        // Linear scan by Id that returns the first match. When nothing matches, it logs an error
        // and returns -1.
        for (int i = 0; i < infoList.Count; i++)
        {
            if(infoList[i].Id == id){
                return i;
            }
        }
        Logger.LogError("找不到当前返回列表 匹配的Hero");
        return -1;
    }

    private List<C_HeroInFo> GetCurrentNeewShowRange_ArrowState(){
        // The half that Left, Right and UpdateHeroInfoByMoveArrow index into, chosen by
        // CurrentHero's ownership.
        return CurrentHero.IsOwned ? _hasOwnedList : _notOwnedList;
    }

    /// <summary>
    /// 加载英雄对应场景和模型
    /// </summary>
    /// <param name="heroInfo"></param>
    private void LoadScenceAndHeroPrefab(C_HeroInFo heroInfo)
    {
        // The scene system calls HeroPrefabLoaded with the model and ScencePrefabLoaded with the
        // scene.
        ClientSystem.Instance.GetSystem<System_UIScence>().LoadHeroScence_Prefab(heroInfo, HeroPrefabLoaded, ScencePrefabLoaded);
    }

    /// <summary>
    /// 英雄模型加载完成咋操作
    /// </summary>
    /// <param name="heroPrefab"></param>
    private void HeroPrefabLoaded(GameObject heroPrefab)
    {
        // The skill show is attached before the model becomes the drag-rotation target. Its finish
        // callback resets that rotation.
        TryInitSkillShow();
        rotationModelCtrl.SetTarget(heroPrefab.transform);
    }

    /// <summary>
    /// 场景加载完成之后
    /// </summary>
    /// <param name="heroPrefab"></param>
    private void ScencePrefabLoaded(GameObject heroPrefab)
    {
        // The scene camera is found by child name and cached for SetCamera. It starts at the list
        // position; its rotation is not touched here.
        gameobject_camera = heroPrefab.transform.Find("Main Camera").gameObject;
        gameobject_camera.transform.localPosition = orignPositon;
    }

    private void SetCamera(bool isDetailView, bool needAnimation)
    {
        // Does nothing until a scene has loaded and supplied the camera.
        if (!gameobject_camera)
            return;

        Vector3 pos = isDetailView ? DesPositon : orignPositon;
        Vector3 rot = isDetailView ? DesRotation : orignRotation;

        // Animated calls tween over cameranmation_time; others snap at once, as when flipping
        // heroes. In both branches rotation is applied in world space while position is local.
        if (needAnimation)
        {
            gameobject_camera.transform.DORotate(rot, cameranmation_time);
            gameobject_camera.transform.DOLocalMove(pos, cameranmation_time);
        }
        else
        {
            gameobject_camera.transform.rotation = Quaternion.Euler(rot);
            gameobject_camera.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// 左
    /// </summary>
    private void Left()
    {
        // Steps back within the current half and wraps. With 4 entries, index 0 becomes -1 and
        // then 3.
        int index = GetHeroIndex__Range(CurrentHero);
        index--;
        if (index < 0)
        {
            index = GetCurrentNeewShowRange_ArrowState().Count - 1;
        }
        UpdateHeroInfoByMoveArrow( index );
    }

    /// <summary>
    /// 右
    /// </summary>
    private void Right()
    {
        // Returns without change when CurrentHero is not found (-1). Otherwise it steps forward
        // and wraps; with 4 entries, index 3 becomes 4 and then 0.
        int index = GetHeroIndex__Range(CurrentHero);
        if (index < 0)
        {
            return;
        }
        index++;
        if (index >= GetCurrentNeewShowRange_ArrowState().Count)
        {
            index = 0;
        }
        UpdateHeroInfoByMoveArrow(index);
    }

    /// <summary>
    /// 更新当前界面
    /// </summary>
    /// <param name="index"></param>
    private void UpdateHeroInfoByMoveArrow(int index)
    {
        // The index refers to the current half. The hero is switched, its scene and model are
        // reloaded, and the open panels are refreshed.
        CurrentHero = GetCurrentNeewShowRange_ArrowState()[index];
        LoadScenceAndHeroPrefab(CurrentHero);
        UpdateheroInfoByFlipArrow();
    }

    /// <summary>
    /// 箭头的显示/隐藏状态改变
    /// </summary>
    /// <param name="arg"></param>
    private void ArrowState(bool arg)
    {
        arrow_left.gameObject.SetActive(arg);
        arrow_right.gameObject.SetActive(arg);
    }

    /// <summary>
    /// 更新箭头位置
    /// </summary>
    private void UpdateArrowPosition()
    {
        #region 设置父物体
        // Outside the Rune panel the arrows are children of this window. In the Rune panel they
        // move under the rune panel's transform, but only once it has loaded.
        if (_currentPanel != HeroPanel_enum.Rune)
        {
            if (rt_arrowRight.parent != transform ||
                rt_arrowLeft.parent != transform)
            {
                rt_arrowRight.SetParent(transform);
                rt_arrowLeft.SetParent(transform);
            }
        }
        else
        {
            if (_uiRune != null)
            {
                rt_arrowRight.SetParent(_uiRune.CacheTransform);
                rt_arrowLeft.SetParent(_uiRune.CacheTransform);
            }
        }
        #endregion

        #region 设置位置
        // The left arrow snaps to (-250, -85) on every change. Only the Rune case moves it again,
        // tweening it to (638, 202) while the right arrow goes to (41, 202).
        rt_arrowLeft.anchoredPosition = new Vector2(-250, _arrowheight);
            // The right arrow's target depends on the panel. Values with no case, such as
            // HeroList, leave it where it is.
            switch (_currentPanel)
            {
                case HeroPanel_enum.EquipInfo:
                tweenRectTransform(rt_arrowRight, new Vector2(715, -165));
                    break;

                case HeroPanel_enum.Propery:
                tweenRectTransform(rt_arrowRight, new Vector2(380, _arrowheight));
                    break;
            case HeroPanel_enum.Skill:
                tweenRectTransform(rt_arrowRight, new Vector2(715, _arrowheight));
                break;
            case HeroPanel_enum.Upgrade:
                tweenRectTransform(rt_arrowRight, new Vector2(380, _arrowheight));
                break;
            case HeroPanel_enum.Rune:
                tweenRectTransform(rt_arrowRight, new Vector2(41, 202));
                tweenRectTransform(rt_arrowLeft, new Vector2(638, 202));
                break;
            case HeroPanel_enum.Evolution:
                tweenRectTransform(rt_arrowRight, new Vector2(380, _arrowheight));
                break;

            case HeroPanel_enum.PropertyTips:
                tweenRectTransform(rt_arrowRight, new Vector2(715, _arrowheight));
                break;
        }
        #endregion
    }

    private void tweenRectTransform(RectTransform rt, Vector2 target){
        // Skips when the arrow is already at the target. Otherwise it pauses any tween running on
        // this RectTransform, so two moves do not fight, then tweens there over 0.25 s.
        if(rt.anchoredPosition == target)
            return;
        DOTween.Pause(rt);
        rt.DOAnchorPos(target, 0.25f);
    }

    /// <summary>
    /// 更新2D、3D界面切换，改变当前主角色
    /// </summary>
    private void UpdateheroInfoByFlipArrow()
    {
        // Called after the hero changes in detail mode. The camera snaps to the detail pose, the
        // function buttons reopen, and only the panel named by _currentPanel is refreshed.
        SetHeroTopText(CurrentHero);
        SetCamera(true, false);
        _uiHeroFunctionButton.OpenWindow(CurrentHero);


        switch (_currentPanel)
        {
            case HeroPanel_enum.EquipInfo:
                    // -1 keeps currentEqpPosition, so the same slot is shown for the new hero,
                    // without the slide animation.
                    OpenEquipInfoPanel(-1, false);
                break;
            case HeroPanel_enum.Propery:
                _heroProperty.OpenWindow(CurrentHero);
                break;
            case HeroPanel_enum.Skill:
                _uiHeroHeroSkill.OpenWindow(CurrentHero);
                _heroProperty.OpenWindow(CurrentHero,1);
                break;
            case HeroPanel_enum.Upgrade:
                _uiHeroUpgrade.OpenWindow();
                break;
            case HeroPanel_enum.Rune:
                _uiRune.OpenWindow(CurrentHero);
                break;
            case HeroPanel_enum.Evolution:
                _uiHeroRisingStar.OpenWindow();
                break;
        }
        // The info panel is always refreshed; the equipment panel is refreshed unless the rune
        // panel is in front.
        UiHeroHeroInfo.OpenWindow(CurrentHero);
        if (_currentPanel != HeroPanel_enum.Rune)
            UiHeroHeroEquip.OpenWindow();
    }

    private void TryInitSkillShow(){
        if(canActiveSkillShow){
            // Looks up the loaded model, not the argument of HeroPrefabLoaded, and adds the skill
            // player once through GetOrAddComponent with the model's Animator.
            GameObject go = ClientSystem.Instance.GetSystem<System_UIScence>().GetHeroPrefab();
            if (go)
            {
                go.GetOrAddComponent<UI_Hero_PlayHeroSkill>().SetInfo(CurrentHero, go.GetComponent<Animator>(), ()=>{
                    rotationModelCtrl.Reset();
                });
            }
        }
    }

    /// <summary>
    /// Returns once now and again after 0.5 s. From detail mode, the first call goes back to the
    /// list and the second closes the window. The payload must be an Action or null; a non-null
    /// Action runs last.
    /// </summary>
    private void TipsCallBack(object _object){
        Btn__RetrunOnClick();
        DelayHelper.DelayDo(0.5f,(object o)=>{
            Action action = (Action)o;
            Btn__RetrunOnClick();
            if (action != null)
                action();
        },_object);
    }

    private void Btn__RetrunOnClick()
    {
        // In list mode, returning closes the window.
        if (_currentPanel == HeroPanel_enum.HeroList)
        {
            UIManager.Instance.CloseUi<UI_Hero>();
        }
        else
        {
            // In detail mode, UI effects are released, every panel slides out, the arrows hide and
            // the model rotation resets. The list is then rebuilt with CurrentHero kept selected.
            ClientSystem.Instance.GetSystem<System_UIEffect>().Release();
            DoTween_BackToHeroListPanel();
            ArrowState(false);
            rotationModelCtrl.Reset();
            
            UpdateShowHeroList(true);
            text__hero_name.text = CurrentHero.Name;
        }
    }

    private void Btn__ViewOnClick()
    {
        // allowSwitchOff is enabled only long enough for SetAllTogglesOff to clear the hero
        // selection, then disabled again so a list item must stay selected.
        m_toggleGroup.allowSwitchOff = true;
        m_toggleGroup.SetAllTogglesOff();
        m_toggleGroup.allowSwitchOff = false;

        ArrowState(true);
        SetHeroTopText(CurrentHero);

        // The hero list slides down, the camera tweens to the detail pose and the detail panels
        // slide in.
        closeUiComponentTweenAniamtion(HeroPanel_enum.HeroList);

        SetCamera(true, true);
        DoTween_button__view_OnClick();

        if(_uiHeroFunctionButton)
            _uiHeroFunctionButton.OpenWindow(CurrentHero);
    }

    public void TryOpenEquipInfoPanel(int position){

        // The first request loads the panel asynchronously and opens it in the callback; later
        // requests open it directly.
        if(_uiHeroEquipInfoController == null){
            SingletonGeneric<ResMan>.Instance.AddUIAsync(HeroEquipInfo, CacheTransform, (GameObject go2) =>
            {
                _uiHeroEquipInfoController = go2.transform.GetComponent<UI_Hero_EquipInfoController>();
                _uiHeroEquipInfoController.SetUiHero(this);
                OpenEquipInfoPanel(position);
            }, false);
        }else{
            OpenEquipInfoPanel(position);
        }

        // Runs immediately, even when the panel is still loading.
        UiHeroHeroEquip.DisAllowToggleOff();
    }

    private void OpenEquipInfoPanel(int position, bool needAnimation = true){
        // Only positive positions replace the remembered slot.
        if(position > 0){
            currentEqpPosition = position;
        }
        
        //没有装备
        if(! CurrentHero.IsOwned){
            DoTween_EquipInfoPanel_Close();
            return;
        }

        EquipInFo itemInfo = CurrentHero.EquipInfoList.Find(info => info.Position == currentEqpPosition);
        
        // When the remembered slot is not open, the first open slot is selected in the equipment
        // panel instead and this call returns without opening. If no slot is open, the info panel
        // closes.
        if (!itemInfo.IsOpen)
        {
            itemInfo = CurrentHero.EquipInfoList.Find(info => info.IsOpen == true);
            if (itemInfo != null)
            {
                _uiHeroHeroEquip.ForceToggleOn(itemInfo);
            }
            else
            {
                DoTween_EquipInfoPanel_Close();
            }
            return;
        }

        // The panel-swap animation runs only on a user selection; hero flipping passes false and
        // just refreshes the content.
        if(needAnimation){
            DoTween_EquipItemTogglle_OnClick();
        }
        UiHeroEquipInfoController.OpenWindow(itemInfo);
    }

    private void LoadRuneThenOpen()
    {
        // Three async loads, each reporting to CheckLoadProgress. Only the UI_Rune callback keeps
        // a reference; the other two panels are found later by name.
        SingletonGeneric<ResMan>.Instance.AddUIAsync("UI_Rune_InlayPanel", CacheTransform, (GameObject go)=>
        {
            CheckLoadProgress();
        }, false);
        SingletonGeneric<ResMan>.Instance.AddUIAsync("UI_Rune_InfoPanel", CacheTransform, (GameObject go) =>
        {
            CheckLoadProgress();
        }, false);
        SingletonGeneric<ResMan>.Instance.AddUIAsync("UI_Rune",CacheTransform, (GameObject go) =>
        {
            _uiRune = go.GetComponent<UI_Rune>();
            CheckLoadProgress();
        }, false);
    }
    /// <summary>
    /// Works as a countdown of three pending loads: each CheckLoadProgress removes one 0. After the
    /// third call the list is empty, which marks all loads as done.
    /// </summary>
    List<int> tempLoadCheckList = new List<int> { 0,0,0 };
    private bool isRuneLoading = false;
    private void CheckLoadProgress()
    {
        // For example, {0,0,0} becomes {0,0}, then {0}, then {}, and only the call that empties
        // the list runs the setup below.
        tempLoadCheckList.Remove(0);
        if (tempLoadCheckList.Count <= 0)
        {
            isRuneLoading = false;
            Transform uiInlayPanel = transform.Find("UI_Rune_InlayPanel");
            Transform uiRuneInfo = transform.Find("UI_Rune_InfoPanel");
            // The two helper panels are looked up by their load names under this transform. If
            // either is missing, the error is logged and the rune panel is not shown.
            if (uiInlayPanel == null || uiRuneInfo == null)
            {
                Logger.LogError("找到符文依赖的UI");
                return;
            }
            // DoTween_SetRunePanelOff is handed to the rune panel as its close callback.
            _uiRune.Set(uiInlayPanel.GetComponent<UI_Rune_InlayPanel>(), uiRuneInfo.GetComponent<UI_Rune_InfoPanel>(), DoTween_SetRunePanelOff);
            DoTween_SetRunePanelShow();

            //左箭头应该在右箭头上面
            rt_arrowLeft.transform.SetAsLastSibling();
            // Both arrows move to the end of the sibling list so they draw over the panels just
            // added.
            rt_arrowRight.transform.SetAsLastSibling();
        }
    }
    public void TryOpenRune()
    {
        // Not-owned heroes get a tip, then the function-open check runs, then requests that arrive
        // while loading are ignored.
        if (_currentHero.IsOwned == false)
        {
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroSkill1008"));
            return;
        }
        if (!FunctionOpenUtil.CheckFunctionCanOpen("Rune"))
            return;
        if (isRuneLoading)
            return;
        // isRuneLoading is set before loading starts and cleared in CheckLoadProgress once all
        // three loads finish.
        if (_uiRune == null)
        {
            isRuneLoading = true;
            LoadRuneThenOpen();
        }
        else
        {
            DoTween_SetRunePanelShow();
        }
    }

    public void TryDecompose()
    {
        if (_currentHero.IsOwned == false)
        {
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroSkill1008"));
            return;
        }
        // The decompose window receives the hero id. The server's SC_HERO_DECOMPOSE reply closes
        // it in MsgCallBack.
        UINewManager.OpenWindow<UI_Hero_Decompose>(_currentHero.Id);
    }


    private void OpenRiseStar(){

        if (_currentHero.IsOwned == false)
        {
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroSkill1008"));
            return;
        }

        // Checked on every open, after the ownership check.
        if (!FunctionOpenUtil.CheckFunctionCanOpen("HeroRaise"))
            return;
        DoTween_SetRisingStarOn();
        _uiHeroRisingStar.OpenWindow();
    }

    public void TryOpenRisingStar()
    {
        if(_uiHeroRisingStar == null){
            // Loaded under this transform and placed at sibling index 6 among its children. The
            // upgrade-quality reply is registered once, together with this first load.
            SingletonGeneric<ResMan>.Instance.AddUIAsync("UI_Hero_RisingStar",transform,(GameObject go)=>{
                _uiHeroRisingStar = go.GetComponent<UI_Hero_RisingStar>();
                _uiHeroRisingStar.CacheTransform.SetSiblingIndex(6);
                _uiHeroRisingStar.SetUiHero(this);
                SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_HERO_UPGRADE_QUALITY,this);
                OpenRiseStar();
            }, false);
        }else{
            OpenRiseStar();
        }
    }


    private void OpenUpgrade(){
        if (_currentHero.IsOwned == false)
        {
            ErrorDialog.ShowTips(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroSkill1008"));
            return;
        }
        DoTween_SetUpgradeOn();
    }

    public void TryOpenUpgrade(){
        
        // The first request loads the upgrade panel and gives it the back-reference before
        // opening.
        if(_uiHeroUpgrade == null){

            SingletonGeneric<ResMan>.Instance.AddUIAsync(HeroUpgrade,transform, (GameObject go)=>{
                _uiHeroUpgrade = go.GetComponent<UI_Hero_Upgrade>();
                _uiHeroUpgrade.SetUiHero(this);
                OpenUpgrade();
            }, false);
        }else{
            OpenUpgrade();
        }
    }

    private void OnCommonToggleValueChanged(bool arg0)
    {
        // On-events play the click sound when canPlaySound is set. An on-event that arrives while
        // isToggleRepeat is already true returns here, but the calling handler still continues.
        if (arg0)// 点击时
        {
            if (canPlaySound)
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
            //点击相同没有反应
            if (isToggleRepeat)
                return;
        }
        // 点击后
        isToggleRepeat = arg0;
    }

    private void OnCommonToggleValueChanged__Later(bool arg0)
    {
        //只有当打开时才更新界面
        if (arg0)
        {
            // Only the toggle turning on rebuilds the list, so the off-event from the previously
            // selected tab does nothing. The scroll position then resets to the start.
            UpdateShowHeroList(false);
            _scrollRect.horizontalNormalizedPosition = 0;
        }
    }

    private void OnToggleAllHeroValueChanged(bool arg0)
    {
        // The shared sound step runs first, _currentHeroTab is then set, and only after that is
        // the list rebuilt. Rebuilding first would use the old tab. The four other tab handlers
        // follow the same order.
        OnCommonToggleValueChanged(arg0);

        if (arg0)
        {
            _currentHeroTab = HeroTabEnum.AllHero;
        }

        OnCommonToggleValueChanged__Later(arg0);
    }

    private void OnToggleWarriorValueChanged(bool arg0)
    {
        OnCommonToggleValueChanged(arg0);

        if (arg0)
        {
            _currentHeroTab = HeroTabEnum.Warrior;
        }

        OnCommonToggleValueChanged__Later(arg0);
    }

    private void OnToggleWarlockValueChanged(bool arg0)
    {
        OnCommonToggleValueChanged(arg0);

        if (arg0)
        {
            _currentHeroTab = HeroTabEnum.Warlock;
        }

        OnCommonToggleValueChanged__Later(arg0);
    }

    private void OnToggleAssassinValueChanged(bool arg0)
    {
        OnCommonToggleValueChanged(arg0);

        if (arg0)
        {
            _currentHeroTab = HeroTabEnum.Assassin;
        }

        OnCommonToggleValueChanged__Later(arg0);
    }

    private void OnToggleWizardValueChanged(bool arg0)
    {
        OnCommonToggleValueChanged(arg0);

        if (arg0)
        {
            _currentHeroTab = HeroTabEnum.Wizard;
        }

        OnCommonToggleValueChanged__Later(arg0);
    }

    UIClient__Tool_ToggleController allClientToolToggleController;
    UIClient__Tool_ToggleController warriorClientToolToggleController;
    UIClient__Tool_ToggleController warlockClientToolToggleController;
    UIClient__Tool_ToggleController assassinClientToolToggleController;
    UIClient__Tool_ToggleController wizardClientToolToggleController;
    private Text text__view;

    /// <summary>
    /// Sets the starting visual state of each tab controller, with all heroes on and the rest off,
    /// to match the toggle forced on in OnOpenWindow.
    /// </summary>
    private void InitlanguageImageComponent()
    {
        // 切换按钮初始化：
        allClientToolToggleController = toggle__all.GetComponent<UIClient__Tool_ToggleController>();
        warriorClientToolToggleController = toggle__warrior.GetComponent<UIClient__Tool_ToggleController>();
        warlockClientToolToggleController = toggle__warlock.GetComponent<UIClient__Tool_ToggleController>();
        assassinClientToolToggleController = toggle__assassin.GetComponent<UIClient__Tool_ToggleController>();
        wizardClientToolToggleController = toggle__wizard.GetComponent<UIClient__Tool_ToggleController>();

        allClientToolToggleController.OnValueChanged(true);
        warriorClientToolToggleController.OnValueChanged(false);
        warlockClientToolToggleController.OnValueChanged(false);
        assassinClientToolToggleController.OnValueChanged(false);
        wizardClientToolToggleController.OnValueChanged(false);

        text__view = button__view.transform.Find("text__view").GetComponent<Text>();
    }

    /// <summary>
    /// The two language keys given to each tab controller are identical.
    /// </summary>
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        //toggle文本处理:
        allClientToolToggleController.SetLanguageToggleImage__UpdateShow("HeroUI1008", "HeroUI1008");
        warriorClientToolToggleController.SetLanguageToggleImage__UpdateShow("HeroUI1009", "HeroUI1009");
        warlockClientToolToggleController.SetLanguageToggleImage__UpdateShow("HeroUI1010", "HeroUI1010");
        assassinClientToolToggleController.SetLanguageToggleImage__UpdateShow("HeroUI1011", "HeroUI1011");
        wizardClientToolToggleController.SetLanguageToggleImage__UpdateShow("HeroUI1012", "HeroUI1012");

        text__title.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroUI1001");
        text__view.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("HeroUI1007");
    }


    public override void MsgCallBack(Packet pack)
    {
        short code = pack.Code;
        // Rune inlay and equip-all-upgrade return after their own refresh. Every other code,
        // including unknown ones, falls through to the shared tail below.
        switch (code)
        {
            case MsgCode.SC_HERO_RUNE_INLAY:
                {
                    Msg.SC_HeroRuneInlay msg = pack.ReadProtobuf<Msg.SC_HeroRuneInlay>();
                    _uiRune.OnSeverCallback(msg);
                    _uiHeroHeroInfo.OpenWindow(CurrentHero);
                    _uiHeroFunctionButton.UpdatePromoteState();
                }
                return;
            case MsgCode.SC_EQUIP_ALL_UPGRADE:
                {
                    // After upgrading all equipment, the visible detail panel is refreshed: equip
                    // info, or the property panel for Propery, PropertyTips or Skill.
                    if (_currentPanel == HeroPanel_enum.EquipInfo)
                    {
                        _uiHeroEquipInfoController.RefreshCurrentPanel();
                    }
                    else if (_currentPanel == HeroPanel_enum.Propery || _currentPanel == HeroPanel_enum.PropertyTips || _currentPanel == HeroPanel_enum.Skill)
                    {
                        _heroProperty.OpenWindow(CurrentHero);
                    }
                    _uiHeroHeroInfo.OpenWindow(CurrentHero);
                    _uiHeroHeroEquip.ShowUiEffectAllEquip();
                    _uiHeroFunctionButton.UpdatePromoteState();
                }
                return;
            case MsgCode.SC_HERO_ADD_EXP:
                {
                    AudioManager.Instance.Play__Sound(MusicEnum.EquipStrenth, false);
                    // Requires the upgrade panel to have been loaded, since the experience reply
                    // refreshes it directly.
                    _uiHeroUpgrade.OpenWindow();
                }
                break;
            case MsgCode.SC_HERO_UPGRADE_QUALITY:
                {
                    _uiHeroRisingStar.OpenWindow();
                    SetHeroTopText(CurrentHero);
                    AudioManager.Instance.Play__Sound(MusicEnum.HeroRise, true);
                }
                break;
            case MsgCode.SC_HERO_DECOMPOSE:
                {
                    UINewManager.CloseWindow<UI_Hero_Decompose>();
                   
                    // Decomposing changes ownership, so the halves are rebuilt before the panels
                    // refresh for the same hero.
                    FliterHeroList(_currentShowHeroList, ref _hasOwnedList, ref _notOwnedList);

                    UpdateheroInfoByFlipArrow();
                }
                break;

            default:
                break;
        }

        //特效
        _uiHeroFunctionButton.UpdatePromoteState();
        // Shared tail: the battle effect is placed at the model's Dummy5 node and the pose
        // animation plays, but only when a model is loaded. Then the info, property and equipment
        // panels refresh.
        GameObject hero = ClientSystem.Instance.GetSystem<System_UIScence>().GetHeroPrefab();
        if(hero != null)
        {
            GameObject go = SingletonGeneric<ResMan>.Instance.LoadEffect_FightHero("BattleIniEffect");
            go.transform.position = hero.transform.Find("model/Dummy5").position;

			ClientSystem.Instance.GetSystem<System_UIScence>().PlayHeroPoseAnimation();
        }
        //更新界面信息
        _uiHeroHeroInfo.OpenWindow(CurrentHero);
        _heroProperty.OpenWindow(CurrentHero);
        _uiHeroHeroEquip.OpenWindow();
    }

    #region 新手引导系统接口
    /// <summary>
    /// The static guide flags are set to true when a panel's open tween completes and reset to
    /// false when its close tween starts, so the guide system can read them without an instance.
    /// </summary>
    private static bool _isEquipOk_GuideSystem = false;
    public static bool IsEquipOkGuideSystem
    {
        get
        {
            return _isEquipOk_GuideSystem;
        }
    }
    private static bool _isEquipInfoOk_GuideSystem = false;
    public static bool IsEquipInfoOkGuideSystem
    {
        get
        {
            return _isEquipInfoOk_GuideSystem;
        }
    }

    private static bool _isHeroPreoperyOk_GuideSystem = false;
    public static bool IsHeroPreoperyOkGuideSystem
    {
        get
        {
            return _isHeroPreoperyOk_GuideSystem;
        }
    }

    private static bool _isHeroSkillOk_GuideSystem = false;
    public static bool IsHeroSkillOkGuideSystem
    {
        get
        {
            return _isHeroSkillOk_GuideSystem;
        }
    }


    private static bool _isHeroRisingOk_GuideSystem = false;
    public static bool IsHeroRisingOkGuideSystem
    {
        get
        {
            return _isHeroRisingOk_GuideSystem;
        }
    }

    private static bool _isHeroRuneOk_GuideSystem = false;
    public static bool IsHeroRuneOkGuideSystem
    {
        get
        {
            return _isHeroRuneOk_GuideSystem;
        }
    }

    private static bool _isHeroInfoOk_GuideSystem = false;
    public static bool IsHeroInfoOkGuideSystem
    {
        get
        {
            return _isHeroInfoOk_GuideSystem;
        }
    }
    private static bool _isHeroUpgradeOk_GuideSystem = false;
    public static bool IsHeroUpgradeOkGuideSystem
    {
        get
        {
            return _isHeroUpgradeOk_GuideSystem;
        }
    }
    #endregion

    #region 动画库
    //英雄列表动画
    private void Tween_HeroList_Open()
    {
        // The hero list is reactivated and slides to y 80. Its close counterpart slides it to
        // -170.
        transform.Find("HeroList").gameObject.SetActive(true);
        transform.Find("HeroList").GetComponent<RectTransform>().DOAnchorPos(new Vector3(0, 80, 0), 0.25f);
    }

    //英雄属性动画
    private void Tween_HeroProperty_Open()
    {
        // For a hero seen before, the panel refreshes before sliding in; otherwise it refreshes
        // when the 0.25 s slide completes. The guide system is pinged only when its current
        // request names this panel.
        bool hasOpened = JudgeHasOpened();
        _heroProperty.CacheGameObject.SetActive(true);
        if (hasOpened)
        {
            _heroProperty.OpenWindow(CurrentHero);
        }
        _heroProperty.CacheTransform.DOAnchorPos(Vector2.zero, 0.25f).OnComplete(() =>
        {
            if (!hasOpened)
            {
                _heroProperty.OpenWindow(CurrentHero);
            }
            _isHeroPreoperyOk_GuideSystem = true;
            if(SingletonGeneric<GuideMan>.Instance.GetCurentRequestUiName() == HeroProperty){
                RequestGuideSystem(HeroProperty);
            }
        });

    }

    private void Tween_ProperyTips_Open(){
        // Slides to x 345; closing returns it to the origin.
        _heroProperty.UiHeroPropertyTips.CacheGameObject.SetActive(true);
        _heroProperty.UiHeroPropertyTips.CacheTransform.DOAnchorPos(new Vector2(345, 0), 0.25f);
    }

    //英雄信息
    private void Tween_HeroInfo_Open()
    {
        // Follows the same before-or-after refresh rule as the property panel.
        bool hasOpened = JudgeHasOpened();
        UiHeroHeroInfo.CacheGameObject.SetActive(true);
        if (hasOpened)
        {
            UiHeroHeroInfo.OpenWindow(CurrentHero);
        }
        UiHeroHeroInfo.CacheTransform.DOAnchorPos(new Vector2(0, 646), 0.25f).OnComplete(() =>
        {
            if (!hasOpened)
            {
                UiHeroHeroInfo.OpenWindow(CurrentHero);
            }
            _isHeroInfoOk_GuideSystem = true;
            if (SingletonGeneric<GuideMan>.Instance.GetCurentRequestUiName() == HeroInfo)
            {
                RequestGuideSystem(HeroInfo);
            }
        });
    }

    //英雄装备动画
    private void Tween_HeroEquip_Open()
    {
        bool hasOpened = JudgeHasOpened();
        UiHeroHeroEquip.CacheGameObject.SetActive(true);
        if (hasOpened)
        {
            UiHeroHeroEquip.OpenWindow();
        }
        UiHeroHeroEquip.CacheTransform.DOAnchorPos(Vector3.zero, 0.25f).OnComplete(() =>
        {
            if (!hasOpened)
            {
                UiHeroHeroEquip.OpenWindow();
            }
            // Equipment toggles are cleared after every open so no slot starts selected.
            UiHeroHeroEquip.ResetAllToggle();
            _isEquipOk_GuideSystem = true;
            if (SingletonGeneric<GuideMan>.Instance.GetCurentRequestUiName() == HeroEquip)
            {
                RequestGuideSystem(HeroEquip);
            }
        });
    }

    //英雄装备信息动画
    private void Tween_HeroEquipInfo_Open()
    {
        _uiHeroEquipInfoController.CacheGameObject.SetActive(true);
        _uiHeroEquipInfoController.CacheTransform.DOAnchorPos(Vector2.zero, 0.25f).OnComplete(() =>
        {
            _isEquipInfoOk_GuideSystem = true;
            if (SingletonGeneric<GuideMan>.Instance.GetCurentRequestUiName() == HeroEquipInfo)
            {
                RequestGuideSystem(HeroEquipInfo);
            }
        });
    }

    //英雄技能界面
    private void Tween_HeroSkill_Open()
    {
        _uiHeroHeroSkill.gameObject.SetActive(true);
        _uiHeroHeroSkill.CacheTransform.DOAnchorPos(new Vector2(345, 0), 0.25f).OnComplete(() =>
        {
            _isHeroSkillOk_GuideSystem = true;
            if (SingletonGeneric<GuideMan>.Instance.GetCurentRequestUiName() == "UI_SkillLevelup_SkillInfo")
            {
                RequestGuideSystem("UI_SkillLevelup_SkillInfo");
            }
        });
    }

    //英雄升星界面
    private void Tween_HeroRising_Open()
    {
        // Does nothing until the rising-star panel has loaded.
        if (_uiHeroRisingStar == null) return;
        _uiHeroRisingStar.gameObject.SetActive(true);
        _uiHeroRisingStar.CacheTransform.DOAnchorPos(Vector2.zero, 0.25f).OnComplete(() =>
        {
            _isHeroRisingOk_GuideSystem = true;
            if (SingletonGeneric<GuideMan>.Instance.GetCurentRequestUiName() == "UI_Hero_RisingStar")
            {
                RequestGuideSystem("UI_Hero_RisingStar");
            }
        });
    }

    //英雄升级界面
    private void Tween_HeroUpgrade_Open()
    {
        if (_uiHeroUpgrade == null) return;
        _uiHeroUpgrade.CacheGameObject.SetActive(true);
        _uiHeroUpgrade.CacheTransform.DOAnchorPos(Vector2.zero, 0.25f).OnComplete(() => {
            _isHeroUpgradeOk_GuideSystem = true;
            if (SingletonGeneric<GuideMan>.Instance.GetCurentRequestUiName() == HeroUpgrade)
            {
                // The guide request waits one more frame after the slide completes.
                DelayHelper.AfterFrameDo(1, () =>
                {
                    RequestGuideSystem(HeroUpgrade);
                });
            }
        });
    }

    //英雄功能按钮
    private void Tween_HeroGradeButton_Open()
    {
        _uiHeroFunctionButton.CacheGameObject.SetActive(true);
        _uiHeroFunctionButton.CacheTransform.DOAnchorPos(new Vector2(55, 60), 0.25f);
    }

    //英雄符文按钮
    private void Tween_HeroRuneButton_Open()
    {
        // The rune panel runs its own open tween. Its completion sets the flag and sends the guide
        // request without comparing the current request name.
        _uiRune.OpenWindow(CurrentHero);
        _uiRune.Tween_HeroRuneButton_Open(()=>{
            _isHeroRuneOk_GuideSystem = true;
            RequestGuideSystem("[ HeroRune ]");
        });

    }


    /// <summary>
    /// 打开特定界面
    /// </summary>
    /// <param name="tweenAniamtionEnum"></param>
    private void OpenUiComponentTweenAniamtion(HeroPanel_enum tweenAniamtionEnum, float delaytime = 0)
    {
        // Runs after delaytime seconds, 0 by default. Callers stagger opens, usually by 0.25 s, so
        // they follow the closing slides.
        DelayHelper.DelayDo(delaytime, () =>
        {
            //新的方式动画：
            switch (tweenAniamtionEnum)
            {
                case HeroPanel_enum.HeroList:
                    Tween_HeroList_Open();
                    break;
                case HeroPanel_enum.Propery:
                    Tween_HeroProperty_Open();
                    break;
                case HeroPanel_enum.HeroInfo:
                    Tween_HeroInfo_Open();
                    break;
                case HeroPanel_enum.HeroEquip:
                    Tween_HeroEquip_Open();
                    break;
                case HeroPanel_enum.EquipInfo:
                    Tween_HeroEquipInfo_Open();
                    break;
                case HeroPanel_enum.Skill:
                    Tween_HeroSkill_Open();
                    break;
                case HeroPanel_enum.Evolution:
                    Tween_HeroRising_Open();
                    break;
                case HeroPanel_enum.Upgrade:
                    Tween_HeroUpgrade_Open();
                    break;
                case HeroPanel_enum.FunctionButton:
                    Tween_HeroGradeButton_Open();
                    break;
                case HeroPanel_enum.Rune:
                    Tween_HeroRuneButton_Open();
                    break;

                case HeroPanel_enum.PropertyTips:
                    Tween_ProperyTips_Open();
                    break;
            }
        });

    }


    /// <summary>
    /// 关闭特定界面
    /// </summary>
    /// <param name="tweenAniamtionEnum"></param>
    private void closeUiComponentTweenAniamtion(HeroPanel_enum tweenAniamtionEnum, float delaytime = 0)
    {
        // Each close helper starts a 0.25 s slide and returns the object to hide. The object is
        // deactivated 0.3 s later, after the slide ends. A helper returning null, because its
        // panel was never loaded, leaves nothing to hide.
        GameObject go = null;
        //新的方式动画：
        DelayHelper.DelayDo(delaytime, () =>
        {
            switch (tweenAniamtionEnum)
            {
                case HeroPanel_enum.HeroList:

                    go = Tween_HeroList_Close();
                    break;
                case HeroPanel_enum.Propery:

                    go = Tween_HeroProperty_Close();
                    break;
                case HeroPanel_enum.HeroInfo:

                    go = Tween_HeroInfo_Close();
                    break;
                case HeroPanel_enum.HeroEquip:

                    go = Tween_HeroEquip_Close();
                    break;
                case HeroPanel_enum.EquipInfo:

                    go = Tween_HeroEquipInfo_Close();
                    break;
                case HeroPanel_enum.Skill:

                    go = Tween_HeroSkill_Close();
                    break;

                case HeroPanel_enum.Evolution:

                    go = Tween_HeroRising_Close();
                    break;
                case HeroPanel_enum.FunctionButton:

                    go = Tween_HeroGradeButton_Close();
                    break;
                case HeroPanel_enum.Upgrade:

                    go = Tween_HeroUpgrade_Close();
                    break;
                case HeroPanel_enum.Rune:

                    go = Tween_HeroRune_Close();
                    break;
                case HeroPanel_enum.PropertyTips:
                    go = Tween_ProperyTips_Close();
                    break;
                default:

                    break;
            }

            if(go == null)
            {
                return;
            }

            DelayHelper.DelayDo(0.3f, () =>
            {
                go.SetActive(false);
            });
        });
    }

    //英雄列表界面
    private GameObject Tween_HeroList_Close()
    {
        transform.Find("HeroList").GetComponent<RectTransform>().DOAnchorPos(new Vector3(0, -170, 0), 0.25f);
        return transform.Find("HeroList").gameObject;
    }

    //英雄属性界面
    private GameObject Tween_HeroProperty_Close()
    {
        // Property toggles reset when the panel slides away.
        _heroProperty.ResetToggles();
        _isHeroPreoperyOk_GuideSystem = false;
        _heroProperty.CacheTransform.DOAnchorPos(new Vector2(-355, 0), 0.25f);

        return _heroProperty.CacheGameObject;
    }

    private GameObject Tween_ProperyTips_Close(){
        _heroProperty.UiHeroPropertyTips.CacheTransform.DOAnchorPos(Vector2.zero, 0.25f);
        return _heroProperty.UiHeroPropertyTips.CacheGameObject;
    }

    //英雄信息
    private GameObject Tween_HeroInfo_Close()
    {
        _isHeroInfoOk_GuideSystem = false;

        UiHeroHeroInfo.CacheTransform.DOAnchorPos(new Vector2(-355, 645), 0.25f);
        return UiHeroHeroInfo.CacheGameObject;
    }



    //英雄装备界面
    private GameObject Tween_HeroEquip_Close()
    {
        _isEquipOk_GuideSystem = false;
        UiHeroHeroEquip.ResetAllToggle();
        UiHeroHeroEquip.CacheTransform.DOAnchorPos(new Vector2(230, 0), 0.25f);
        return UiHeroHeroEquip.CacheGameObject;
    }

    //英雄装备信息界面
    private GameObject Tween_HeroEquipInfo_Close()
    {
        // Returns null when the equip-info panel has never been loaded, so the caller skips
        // deactivation.
        if (_uiHeroEquipInfoController == null)
            return null;

        _isEquipInfoOk_GuideSystem = false;
        UiHeroHeroEquip.ResetAllToggle();
        _uiHeroEquipInfoController.CacheTransform.DOAnchorPos(new Vector2(-700, 0), 0.25f);
        return _uiHeroEquipInfoController.CacheGameObject;
    }

    //英雄技能界面
    private GameObject Tween_HeroSkill_Close()
    {
        _isHeroSkillOk_GuideSystem = false;
        _uiHeroHeroSkill.CacheTransform.DOAnchorPos(Vector2.zero, 0.25f);
        // Closing the skill panel also resets the property toggles.
        _heroProperty.ResetToggles();
        return _uiHeroHeroSkill.gameObject;
    }

    //英雄升星界面
    private GameObject Tween_HeroRising_Close()
    {
        if (_uiHeroRisingStar == null) return null;
        _isHeroRisingOk_GuideSystem = false;
        _uiHeroRisingStar.CacheTransform.DOAnchorPos(new Vector2(-355, 0), 0.25f);
        return _uiHeroRisingStar.gameObject;
    }

    //英雄升级界面
    private GameObject Tween_HeroUpgrade_Close()
    {
        if (_uiHeroUpgrade == null) return null;
        _isHeroUpgradeOk_GuideSystem = false;
        _uiHeroUpgrade.CacheTransform.DOAnchorPos(new Vector2(-355, 0), 0.25f);
        return _uiHeroUpgrade.gameObject;
    }

    //英雄功能按钮
    private GameObject Tween_HeroGradeButton_Close()
    {
        _uiHeroFunctionButton.CacheTransform.DOAnchorPos(new Vector2(55, -60), 0.25f);
        return _uiHeroFunctionButton.gameObject;
    }

    //英雄符文按钮
    private GameObject Tween_HeroRune_Close()
    {
        // The guide flag is cleared even when the rune panel was never loaded.
        _isHeroRuneOk_GuideSystem = false;
        if (_uiRune == null)
            return null;
        // The rune panel runs its own close tween and returns the object to deactivate.
        return _uiRune.Tween_HeroRune_Close();
    }
    #endregion

    private bool JudgeHasOpened()
    {
        // True once the current hero's detail view has been opened in this window.
        return hasOpenedHeroIdList.Contains(CurrentHero.Id);
    }

    #region 英雄界面跳转设置

    /// <summary>
    ///  查看按钮
    /// </summary>
    private void DoTween_button__view_OnClick()
    {
        //点击查看按钮意味着当前界面锁定

        if (JudgeHasOpened() == false)
        {
            // On first view of a hero, the three main sub-panels are reset before they slide in.
            _uiHeroHeroEquip.Reset();
            _uiHeroHeroInfo.Reset();
            _heroProperty.Reset();
        }

        OpenUiComponentTweenAniamtion(HeroPanel_enum.FunctionButton);
        OpenUiComponentTweenAniamtion(HeroPanel_enum.HeroInfo);
        OpenUiComponentTweenAniamtion(HeroPanel_enum.HeroEquip);
        OpenUiComponentTweenAniamtion(HeroPanel_enum.Propery);
        // Entering detail mode always lands on the property panel, which also moves the arrows
        // into place.
        CurrentPanel = HeroPanel_enum.Propery;
        //已经打开菜单，就加入二次重新刷新列表玩家不会再看到刷新动作菜单锁定
        if (hasOpenedHeroIdList.Contains(CurrentHero.Id) == false)
        {
            hasOpenedHeroIdList.Add(CurrentHero.Id);
        }
    }


    public void DoTween_EquipInfoPanel_Close()
    {
        // The property panel and function buttons return 0.25 s after the equip-info slide begins.
        CurrentPanel = HeroPanel_enum.Propery;
        PlayCloseUiSound();
        closeUiComponentTweenAniamtion(HeroPanel_enum.EquipInfo);
        OpenUiComponentTweenAniamtion(HeroPanel_enum.Propery, 0.25f);
        OpenUiComponentTweenAniamtion(HeroPanel_enum.FunctionButton, 0.25f);
    }

    /// <summary>
    /// 界面跳转 - EquipInfo
    /// 用于点击装备道具
    /// </summary>
    private void DoTween_EquipItemTogglle_OnClick()
    {
        // Only the first active extra panel, checked in the order skill, tips, upgrade, rising
        // star, is closed. The property panel and function buttons always close, and equip info
        // opens after 0.35 s.
        if (_uiHeroHeroSkill.isActiveAndEnabled)
            closeUiComponentTweenAniamtion(HeroPanel_enum.Skill, 0.15f);
        else if(_heroProperty.UiHeroPropertyTips.isActiveAndEnabled)
            closeUiComponentTweenAniamtion(HeroPanel_enum.PropertyTips, 0.15f);
        else if(_uiHeroUpgrade != null && _uiHeroUpgrade.isActiveAndEnabled)
            closeUiComponentTweenAniamtion(HeroPanel_enum.Upgrade);
        else if(_uiHeroRisingStar != null && _uiHeroRisingStar.isActiveAndEnabled)
            closeUiComponentTweenAniamtion(HeroPanel_enum.Evolution, 0.15f);
        closeUiComponentTweenAniamtion(HeroPanel_enum.FunctionButton);
        closeUiComponentTweenAniamtion(HeroPanel_enum.Propery);
        OpenUiComponentTweenAniamtion(HeroPanel_enum.EquipInfo, 0.35f);
        CurrentPanel = HeroPanel_enum.EquipInfo;
    }


    /// <summary>
    /// 返回全英雄链表界面
    /// </summary>
    private void DoTween_BackToHeroListPanel()
    {
        // Ignored while a rune or rising-star transition holds isTweenBegin; _currentPanel then
        // stays unchanged.
        if (isTweenBegin)
            return;

        //播放关闭声音
        PlayCloseUiSound();

        CurrentPanel = HeroPanel_enum.HeroList;
        // The list opens after 0.25 s. The panels below are closed unconditionally, apart from
        // equip info and rune, which close only once loaded.
        DelayHelper.DelayDo(0.25f, () => {
            OpenUiComponentTweenAniamtion(HeroPanel_enum.HeroList);
        });
        closeUiComponentTweenAniamtion(HeroPanel_enum.HeroEquip);
        closeUiComponentTweenAniamtion(HeroPanel_enum.HeroInfo);

        if (_uiHeroEquipInfoController != null)
        {
            closeUiComponentTweenAniamtion(HeroPanel_enum.EquipInfo);
        }
        closeUiComponentTweenAniamtion(HeroPanel_enum.Propery);
        closeUiComponentTweenAniamtion(HeroPanel_enum.PropertyTips);
        closeUiComponentTweenAniamtion(HeroPanel_enum.Skill);
        closeUiComponentTweenAniamtion(HeroPanel_enum.Evolution);
        closeUiComponentTweenAniamtion(HeroPanel_enum.FunctionButton);
        closeUiComponentTweenAniamtion(HeroPanel_enum.Upgrade);

        if (_uiRune != null)
        {
            closeUiComponentTweenAniamtion(HeroPanel_enum.Rune);
        }

        SetHeroTopText(null);
        SetCamera(false, true);
    }


    /// <summary>
    /// Guard against overlapping transitions. It is set while rune or rising-star panels change and
    /// cleared by a delayed action 0.25 to 0.3 s later.
    /// </summary>
    private bool isTweenBegin = false;
    private void DoTween_SetRunePanelShow()
    {
        // Does nothing when the rune panel is not loaded, is already showing, or a transition is
        // running.
        if (_uiRune == null || _uiRune.isActiveAndEnabled || isTweenBegin)
            return;
        isTweenBegin = true;

        DelayHelper.DelayDo(0.3f, () => {
            isTweenBegin = false;
        });

        // Picks what to close from what is visible. The first branch covers the plain property
        // view, meaning property visible and no skill, upgrade or rising-star panel visible. Later
        // branches close equip info, skill, tips, rising star or upgrade together with their
        // neighbours.
        if (_heroProperty.isActiveAndEnabled && !_uiHeroHeroSkill.isActiveAndEnabled && ((_uiHeroUpgrade == null || (_uiHeroUpgrade != null && !_uiHeroUpgrade.isActiveAndEnabled)) && ((_uiHeroRisingStar == null || (_uiHeroRisingStar != null && !_uiHeroRisingStar.isActiveAndEnabled))))) {
            //基础属性栏、装备信息栏、基础装备栏
            closeUiComponentTweenAniamtion(HeroPanel_enum.Propery);
            closeUiComponentTweenAniamtion(HeroPanel_enum.HeroEquip);
        }
        else if(_uiHeroEquipInfoController != null && _uiHeroEquipInfoController.isActiveAndEnabled){
            closeUiComponentTweenAniamtion(HeroPanel_enum.HeroEquip);
            closeUiComponentTweenAniamtion(HeroPanel_enum.EquipInfo);
        }
        else if(_uiHeroHeroSkill.isActiveAndEnabled){
            closeUiComponentTweenAniamtion(HeroPanel_enum.Propery);
            closeUiComponentTweenAniamtion(HeroPanel_enum.Skill);
            closeUiComponentTweenAniamtion(HeroPanel_enum.HeroEquip);
        }
        else if (_heroProperty.UiHeroPropertyTips.isActiveAndEnabled)
        {
            closeUiComponentTweenAniamtion(HeroPanel_enum.PropertyTips);
            closeUiComponentTweenAniamtion(HeroPanel_enum.Propery);
            closeUiComponentTweenAniamtion(HeroPanel_enum.HeroEquip);
        }
        else if (_uiHeroRisingStar != null && _uiHeroRisingStar.isActiveAndEnabled)
        {
            closeUiComponentTweenAniamtion(HeroPanel_enum.Propery);
            closeUiComponentTweenAniamtion(HeroPanel_enum.Evolution);
            closeUiComponentTweenAniamtion(HeroPanel_enum.HeroEquip);
        }
        else if (_uiHeroUpgrade != null && _uiHeroUpgrade.isActiveAndEnabled)
        {
            closeUiComponentTweenAniamtion(HeroPanel_enum.Propery);
            closeUiComponentTweenAniamtion(HeroPanel_enum.Upgrade);
            closeUiComponentTweenAniamtion(HeroPanel_enum.HeroEquip);
        }

        // Setting Rune reparents the arrows under the rune panel before it opens 0.25 s later.
        CurrentPanel = HeroPanel_enum.Rune;
        closeUiComponentTweenAniamtion(HeroPanel_enum.PropertyTips);
        closeUiComponentTweenAniamtion(HeroPanel_enum.FunctionButton);
        OpenUiComponentTweenAniamtion(HeroPanel_enum.Rune, 0.25f);
    }

    public void DoTween_SetRunePanelOff()
    {
        // The close sound plays even when the rune panel is absent.
        PlayCloseUiSound();
        if (_uiRune == null)
            return;
        closeUiComponentTweenAniamtion(HeroPanel_enum.Rune);
        // The equipment, property and function-button panels return 0.25 s after the rune panel
        // starts closing.
        OpenUiComponentTweenAniamtion(HeroPanel_enum.HeroEquip, 0.25f);
        OpenUiComponentTweenAniamtion(HeroPanel_enum.Propery, 0.25f);
        OpenUiComponentTweenAniamtion(HeroPanel_enum.FunctionButton, 0.25f);
        CurrentPanel = HeroPanel_enum.Propery;
        isTweenBegin = true;
        DelayHelper.DelayDo(0.25f, () => {
            isTweenBegin = false;
        });
    }

    private void DoTween_SetRisingStarOn()
    {
        // Holds isTweenBegin for 0.3 s so repeated requests cannot stack.
        if (isTweenBegin)
            return;
        isTweenBegin = true;
        // An open rune panel is closed and the equipment panel brought back, because the rune
        // panel covers it.
        if (_uiRune != null && _uiRune.CacheGameObject.activeSelf)
        {
            closeUiComponentTweenAniamtion(HeroPanel_enum.Rune);
            OpenUiComponentTweenAniamtion(HeroPanel_enum.HeroEquip, 0.3f);
        }
        closeUiComponentTweenAniamtion(HeroPanel_enum.EquipInfo);
        closeUiComponentTweenAniamtion(HeroPanel_enum.Skill);
        closeUiComponentTweenAniamtion(HeroPanel_enum.PropertyTips);
        closeUiComponentTweenAniamtion(HeroPanel_enum.Propery);
        closeUiComponentTweenAniamtion(HeroPanel_enum.Upgrade);
        OpenUiComponentTweenAniamtion(HeroPanel_enum.Evolution, 0.25f);
        CurrentPanel = HeroPanel_enum.Evolution;

        DelayHelper.DelayDo(0.3f, () => {
            isTweenBegin = false;
        });
    }

    public void DoTween_SetRisingStarOff()
    {
        PlayCloseUiSound();
        // Requires the rising-star panel to be loaded; when it is already hidden, only the sound
        // plays.
        if (!_uiHeroRisingStar.CacheGameObject.activeSelf)
            return;
        isTweenBegin = true;
        closeUiComponentTweenAniamtion(HeroPanel_enum.Evolution);
        OpenUiComponentTweenAniamtion(HeroPanel_enum.Propery, 0.25f);
        CurrentPanel = HeroPanel_enum.Propery;
        DelayHelper.DelayDo(0.3f, () => {
            isTweenBegin = false;
        });
    }

    private void DoTween_SetUpgradeOn()
    {
        // With the rune panel open, only it closes and equipment returns. Otherwise the skill,
        // property, rising-star and tips panels close. Either way the upgrade panel, which must
        // already be loaded, opens after 0.25 s.
        if(_uiRune != null && _uiRune.CacheGameObject.activeSelf){
            closeUiComponentTweenAniamtion(HeroPanel_enum.Rune);
            OpenUiComponentTweenAniamtion(HeroPanel_enum.HeroEquip, 0.25f);
            DelayHelper.DelayDo(0.3f, () => {
                isTweenBegin = false;
            });
        }
        else
        {
            closeUiComponentTweenAniamtion(HeroPanel_enum.Skill);
            closeUiComponentTweenAniamtion(HeroPanel_enum.Propery);
            closeUiComponentTweenAniamtion(HeroPanel_enum.Evolution);
            closeUiComponentTweenAniamtion(HeroPanel_enum.PropertyTips);
        }
        CurrentPanel = HeroPanel_enum.Upgrade;
        OpenUiComponentTweenAniamtion(HeroPanel_enum.Upgrade, 0.25f);
        _uiHeroUpgrade.OpenWindow();
    }
    public void DoTween_SetUpgradeOff(){
        CurrentPanel = HeroPanel_enum.Propery;
        PlayCloseUiSound();
        OpenUiComponentTweenAniamtion(HeroPanel_enum.Propery, 0.25f);
        closeUiComponentTweenAniamtion(HeroPanel_enum.Upgrade);
    }

    public void DoTween_SetSkillOn()
    {
        CurrentPanel = HeroPanel_enum.Skill;
        // Opens the skill panel straight away, with no delay, while closing upgrade and tips.
        OpenUiComponentTweenAniamtion(HeroPanel_enum.Skill);
        closeUiComponentTweenAniamtion(HeroPanel_enum.Upgrade);
        closeUiComponentTweenAniamtion(HeroPanel_enum.PropertyTips);
    }

    public void DoTween_SetSkillOff()
    {
        CurrentPanel = HeroPanel_enum.Propery;
        closeUiComponentTweenAniamtion(HeroPanel_enum.Skill);
        PlayCloseUiSound();
    }

    public void DoTween_OpenPropertyTips(){
        // Tips open with no delay; the skill panel, if shown, closes.
        CurrentPanel = HeroPanel_enum.PropertyTips;
        OpenUiComponentTweenAniamtion(HeroPanel_enum.PropertyTips);
        closeUiComponentTweenAniamtion(HeroPanel_enum.Skill);
    }

    public void DoTween_CloseProperyTips(){
        CurrentPanel = HeroPanel_enum.Propery;
        closeUiComponentTweenAniamtion(HeroPanel_enum.PropertyTips);
    }
    #endregion


    private void PlayCloseUiSound()
    {
        // Plays the close sound and then clears UGUI_EventListener.canPlaySound.
        AudioManager.Instance.Play__Sound(MusicEnum.CloseUi, true);
        UGUI_EventListener.canPlaySound = false;
    }

    /// <summary>
    /// Each tab maps to a job type number in UpdateShowHeroList.
    /// </summary>
    private enum HeroTabEnum
    {
        AllHero,
        Warrior,
        Warlock,
        Assassin,
        Wizard,
    }

    /// <summary>
    /// Used both as the value of _currentPanel and as the id for the open and close helpers.
    /// FunctionButton, HeroInfo and HeroEquip serve only as tween ids and are never assigned to
    /// _currentPanel here.
    /// </summary>
    enum HeroPanel_enum
    {
        HeroList,
        Propery,
        HeroInfo,
        HeroEquip,
        EquipInfo,
        Skill,
        Evolution,
        FunctionButton,
        Upgrade,
        Rune,
        PropertyTips
    }
}
