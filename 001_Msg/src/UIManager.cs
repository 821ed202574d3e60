/*
 * Singleton MonoBehaviour that loads, caches, opens and closes legacy UI screens keyed by their
 * type name, and remembers which screen to return to after a cross-screen jump. OpenUi checks the
 * unlock state, then hands UI_Shop and UI_SecretField to UINewManager and every other name to the
 * UIProxy handler registered in InitProxy. That proxy calls back into TryJustLoadUi, TryOpen or
 * TryOpenRepeatUi, which load the prefab through ResMan into _uiCacheDictionary before Open shows
 * it. Screens whose canvas type is EffectCanvas are parented under a pooled canvas whose camera
 * UICanvasManager switches. JumpUi, TryAddNeedBackUiInfoToDic and PopUI share the jump flag,
 * source queue and return map, which together let a jump destination reopen its source when it
 * closes.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DG.Tweening;


public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Backing field for Instance; DryGetInstance returns it as it is, possibly null, without
    /// creating one.
    /// </summary>
    private static UIManager _Intance;

    private UICanvasManager uiCanvasManager;
    private UIProxy _uiProxy;
    private UINameLableManager _uiNameLableManager;

    /// <summary>
    /// Holds one cached screen per name; HasLoad treats a key with a null value as not loaded.
    /// </summary>
    private Dictionary<string, UI_Behaviour> _uiCacheDictionary;
    /// <summary>
    /// Screens that can have several copies at once; each list keeps every copy made for that name,
    /// and inactive copies are reused before a new one is loaded.
    /// </summary>
    private Dictionary<string, List<UI_Behaviour>> _repeatedUiDictionary;

    /// <summary>
    /// When true, LoadUI goes through ResMan.LoadUI_Async, and only one async load may run at a
    /// time.
    /// </summary>
    bool isLoadByAsync = true;
    /// <summary>
    /// While set, any further LoadUI call returns without loading, and the caller's completion
    /// callback never runs.
    /// </summary>
    bool IsLoadingAsyncNow = false;
    /// <summary>
    /// Set by the close-all methods during an async load so that the arriving prefab is deactivated
    /// instead of registered.
    /// </summary>
    bool needTerminate = false;
    bool isInit = false;

    /// <summary>
    /// Unity runs this parameterless constructor when Instance adds the component, so every helper
    /// and cache exists before any method runs.
    /// </summary>
    public UIManager()
    {
        uiCanvasManager = new UICanvasManager();
        _uiProxy = new UIProxy();
        _uiNameLableManager = new UINameLableManager();
        _uiCacheDictionary = new Dictionary<string, UI_Behaviour>();
        _repeatedUiDictionary = new Dictionary<string, List<UI_Behaviour>>();
    }
    public static UIManager Instance
    {
        get
        {
            // Lazily creates a GameObject under MainGame.Instance.dynamicRuntime on first access
            // and attaches this component to it.
            if (_Intance == null)
            {
                var obj = new GameObject("legacy_uimanager");
                obj.SetParent(MainGame.Instance.dynamicRuntime, true);
                _Intance = obj.AddComponent<UIManager>();
            }
            return _Intance;
        }
    }

    public static UIManager DryGetInstance()
    {
        return _Intance;
    }

    // this is for connection only
    List<string> overlayUiList = new List<string>() { typeof(UI_Setting).Name,
         typeof(UI_Battlefield_Settle_Lose).Name ,
         typeof(UI_GetCoin).Name,
         typeof(UI_Upgrade).Name,
         typeof(UI_Friend).Name,
         typeof(UI_CityMap).Name,
         typeof(UI_common_PurchaseTimes).Name,
         typeof(UI_Rank).Name,
         typeof(UI_Notice).Name,
         typeof(UI_Talking).Name,
         typeof(UI_WorldMap).Name,
         typeof(UI_Resurrection).Name,
         typeof(UI_Recharge).Name,
         typeof(UI_EmergencyEventTips).Name ,
         typeof(UI_Announce).Name};
    /// <summary>
    /// Guarded by isInit, so only the first call does work: it starts async preloads of star icons
    /// 2 to 5 and the dark star with no callback, then registers the proxies.
    /// </summary>
    public void Init()
    {
        if (!isInit)
        {
            isInit = true;
            ResMan.Instance.LoadSpreiteAsync("Sprites/Icon/StarIcon/" + 2, null);
            ResMan.Instance.LoadSpreiteAsync("Sprites/Icon/StarIcon/" + 3, null);
            ResMan.Instance.LoadSpreiteAsync("Sprites/Icon/StarIcon/" + 4, null);
            ResMan.Instance.LoadSpreiteAsync("Sprites/Icon/StarIcon/" + 5, null);
            ResMan.Instance.LoadSpreiteAsync("Sprites/Icon/StarIcon/" + "Common_Star_dark", null);
            InitProxy();
        }
    }
    /// <summary>
    /// Maps each screen's type name to its proxy and then passes the proxy the three loaders below
    /// as callbacks. UI_Shop and UI_SecretField are not registered because OpenUi routes them to
    /// UINewManager before it asks the proxy.
    /// </summary>
    void InitProxy()
    {
        _uiProxy.Register("" + typeof(UI_Story).Name, new StoryProxy());
        _uiProxy.Register("" + typeof(UI_Trial).Name, new TrialProxy());
        _uiProxy.Register("" + typeof(UI_Ladder).Name, new LadderProxy());
        _uiProxy.Register("" + typeof(UI_Upgrade).Name, new LevelUpProxy());
        _uiProxy.Register("" + typeof(UI_HeroRecruit).Name, new HeroRecruitProxy());
        _uiProxy.Register("" + typeof(UI_Arena).Name, new ArenaProxy());
        _uiProxy.Register("" + typeof(UI_Army_Main).Name, new ArmyProxy());
        _uiProxy.Register("" + typeof(UI_GemThomas).Name, new GemThomasProxy());
        _uiProxy.Register("" + typeof(UI_Mail).Name, new MailProxy());
        _uiProxy.Register("" + typeof(UI_Hero).Name, new HeroProxy());
        _uiProxy.Register("" + typeof(UI_Team).Name, new TeamProxy());
        _uiProxy.Register("" + typeof(UI_Setting).Name, new SettingProxy());
        _uiProxy.Register("" + typeof(UI_Bag).Name, new BagProxy());
        _uiProxy.Register("" + typeof(UI_WelfareHall).Name, new WelfareHallProxy());
        _uiProxy.Register("" + typeof(UI_Vip).Name, new VipProxy());
        _uiProxy.Register("" + typeof(UI_Friend).Name, new FriendProxy());
        _uiProxy.Register("" + typeof(UI_Vip_SliverGet).Name, new BuySliverProxy());
        _uiProxy.Register("" + typeof(UI_Recharge).Name, new RechargeProxy());
        _uiProxy.Register("" + typeof(UI_CityMap).Name, new CityMapProxy());
        _uiProxy.Register("" + typeof(UI_common_PurchaseTimes).Name, new BuyStrengthProxy());
        _uiProxy.Register("" + typeof(UI_Rank).Name, new RankProxy());
        _uiProxy.Register("" + typeof(UI_Task_Guide).Name, new GuideTaskProxy());
        _uiProxy.Register("" + typeof(UI_Task_Main).Name, new TaskProxy());
        _uiProxy.Register("" + typeof(UI_Announce).Name, new AnnounceProxy());
        _uiProxy.Register("" + typeof(UI_Quick_Purchase).Name, new QuickBoughtProxy());
        _uiProxy.Register("" + typeof(UI_Talking).Name, new TalkProxy());
        _uiProxy.Register("" + typeof(UI_Notice).Name, new NoticeProxy());
        _uiProxy.Register("" + typeof(UI_Resurrection).Name, new ResurectionProxy());
        _uiProxy.Register("" + typeof(UI_WorldMap).Name, new WorldMapProxy());
        _uiProxy.Register(typeof(UI_GetItems).Name, new GetItemProxy());
        _uiProxy.Register("" + typeof(UI_GetCoin).Name, new GetCoinProxy());
        _uiProxy.Register("" + typeof(UI_Battlefield_Settle_Win).Name, new BattleWinProxy());
        _uiProxy.Register("" + typeof(UI_Battlefield_Settle_Lose).Name, new BattleLoseProxy());
        _uiProxy.Register("" + typeof(UI_EmergencyEventTips).Name, new EmergencyEventProxy());
        _uiProxy.Register("" + typeof(UI_Bag_HeroComPound).Name, new HeroComPoundProxy());
        _uiProxy.Register("" + typeof(UI_FunctionOpen).Name, new FunctionOpenProxy());
        _uiProxy.Register("" + typeof(UI_BattleHall).Name, new BattleHallProxy());
        _uiProxy.Register("" + typeof(UI_Pokedex).Name, new PokedexProxy());
        _uiProxy.ResiterAction(TryJustLoadUi, TryOpen, TryOpenRepeatUi);
    }

    /// <summary>
    /// Loads the screen without opening it, and only when no non-null screen is cached under that
    /// name.
    /// </summary>
    private void TryJustLoadUi(string ui)
    {
        if (!HasLoad(ui))
            LoadUI(ui, null);
    }

    /// <summary>
    /// When the screen is not loaded, Open runs as LoadUI's completion callback. If LoadUI returns
    /// early because another async load is running, this open request does not happen.
    /// </summary>
    private void TryOpen(string ui, params object[] objects)
    {
        if (!HasLoad(ui))
        {
            LoadUI(ui, () =>
            {
                Open(ui, objects);
            });
        }
        else
            Open(ui, objects);
    }

    /// <summary>
    /// Reuses the first non-null copy whose GameObject is inactive. For example, with copies
    /// [active, inactive], the second one is opened. If every copy is active or there is no list
    /// yet, a new copy is loaded.
    /// </summary>
    private void TryOpenRepeatUi(string ui, params object[] objects)
    {
        var list = _repeatedUiDictionary.ContainsKey(ui) ? _repeatedUiDictionary[ui] : null;
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    if (!list[i].CacheGameObject.activeSelf)
                    {
                        list[i].OpenWindow(objects);
                        return;
                    }
                }
            }
            LoadRepeatUiThenOpen(ui, objects);
        }
        else
            LoadRepeatUiThenOpen(ui, objects);
    }

    /// <summary>
    /// Loads synchronously with the overlay flag false, opens the copy at once and appends it to
    /// that name's list. Copies are never put into _uiCacheDictionary, so Close and CloseAllUi do
    /// not reach them.
    /// </summary>
    private void LoadRepeatUiThenOpen(string ui, params object[] objects)
    {
        var ui_prefab = ResMan.Instance.LoadUI(ui, false);
        var ui_behaviour = ui_prefab.GetComponent<UI_Behaviour>();
        ui_behaviour.OpenWindow(objects);
        if (_repeatedUiDictionary.ContainsKey(ui))
        {
            _repeatedUiDictionary[ui].Add(ui_behaviour);
        }
        else
            _repeatedUiDictionary.Add(ui, new List<UI_Behaviour>() { ui_behaviour });
    }

    /// <summary>
    /// Set while a jump is in progress; any further JumpUi calls are ignored until
    /// CloseSourceUi_AfterJumpUi, a blocked open or a jump that opens nothing clears it.
    /// </summary>
    bool _isJumpUiTransfer = false;
    //clear after close back to source ui
    Dictionary<string, string> _backToSourceDic = new Dictionary<string, string>();
    //cache sourceui,clear before jump to dest ui
    Queue<string> sourceUiQueue = new Queue<string>();

    /// <summary>
    /// While one jump is pending, further calls are ignored. Each case that opens a screen goes
    /// through OpenUi, which also clears the flag when the function is locked or the name has no
    /// handler.
    /// </summary>
    public void JumpUi(int type, params object[] objects)
    {
        if (_isJumpUiTransfer)
            return;
        int index = -1;
        // The first argument is read as an int that picks a tab or mode; with no arguments the
        // index stays at -1.
        if (objects != null && objects.Length > 0)
        {
            index = (int)objects[0];
        }
        // Set before the switch; a case that opens nothing (GachaStore, None, default) clears it.
        _isJumpUiTransfer = true;
        switch (type)
        {
            case (int)UI_JumpConfig.UI_JumpTypeEnum.Hero:
                OpenUi<UI_Hero>();
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.Team:
                OpenUi<UI_Team>();
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.Bag:
                // Bag indexes 1 to 5 pick a tab, for example 4 gives HeroPieces. Any other value,
                // including -1, keeps General.
                UI_Enum.UIBagTypeEnum target = UI_Enum.UIBagTypeEnum.General;
                switch (index)
                {
                    case 1:
                        target = UI_Enum.UIBagTypeEnum.General;
                        break;
                    case 2:
                        target = UI_Enum.UIBagTypeEnum.EqpMaterial;
                        break;
                    case 3:
                        target = UI_Enum.UIBagTypeEnum.EqpGem;
                        break;
                    case 4:
                        target = UI_Enum.UIBagTypeEnum.HeroPieces;
                        break;
                    case 5:
                        target = UI_Enum.UIBagTypeEnum.Rune;
                        break;
                }
                OpenUi<UI_Bag>(target);
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.GachaStore:
                _isJumpUiTransfer = false;
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.Summon:
                // Passes a bool that is true only when the index equals PoolType.Friendship.
                OpenUi<UI_HeroRecruit>(index == (int)PoolType.Friendship);
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.WelfareHall:
                OpenUi<UI_WelfareHall>();
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.Vip:
                VIPPanel_Enum p=VIPPanel_Enum.None;
                // Index 1 selects the Diamond panel; every other index, including -1, selects
                // Glod.
                if (index == 1)
                    p = VIPPanel_Enum.Diamond;
                else p = VIPPanel_Enum.Glod;
                OpenUi<UI_Vip>(p);
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.GemThomas:
                OpenUi<UI_GemThomas>();
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.Quest:
                OpenUi<UI_Ladder>(index);
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.Ladder:
                OpenUi<UI_Arena>(index);
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.Trial:
                OpenUi<UI_Trial>();
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.Army:
                OpenUi<UI_Army_Main>();
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.Chapter:
                // The chapter index is one-based, so an index of 3 updates finger state entry 2.
                // Indexes of 0 or less skip the update.
                if (index > 0)
                    ClientDateBase.Instance().StoryData.FingerGuideController.UpdateStoryFingerState ((DataBaseSpace.StoryFingerStateEnum.JumpUi), index - 1,0);
                OpenUi<UI_Story>();
                // Story mode is cleared right after the open request, whether or not the screen
                // actually opened.
                ClientDateBase.Instance().StoryData.isInStoryModel = false;
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.Setting:
                Instance.OpenUi<UI_Setting>();
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.Shop:
                OpenUi<UI_Shop>(index);
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.SecretField:
                OpenUi<UI_SecretField>(index);
                break;
            case (int)UI_JumpConfig.UI_JumpTypeEnum.None:
                _isJumpUiTransfer = false;
                break;
            default:
                _isJumpUiTransfer = false;
                break;
        }
    }
    /// <summary>
    /// Holds at most one source screen, because the queue is cleared before the enqueue and the
    /// latest call wins.
    /// </summary>
    public void PushNeedBackUiInfo__AfterCloseCurrentUi(string sourceui)
    {
        sourceUiQueue.Clear();
        sourceUiQueue.Enqueue(sourceui);
    }
    /// <summary>
    /// Acts only when the closed screen was reached by a jump. It plays the close sound, then
    /// reopens the source through UINewManager if that manager has the window, otherwise through
    /// Open on the cache. It then forgets the pair.
    /// </summary>
    public void PopUI(string sourceui)
    {
        if (_backToSourceDic.ContainsKey(sourceui))
        {
 
            AudioManager.Instance.Play__Sound(MusicEnum.CloseUi, true);
            UGUI_EventListener.canPlaySound = false;
            var target = _backToSourceDic[sourceui];
            if (UINewManager.ContainWindow(target))
                UINewManager.OpenWindow(target);
            else
                Open(_backToSourceDic[sourceui]);
             _backToSourceDic.Remove(sourceui);  
        }
    }
    /// <summary>
    /// Records a return only during a jump. It pairs the destination name with the queued source
    /// and dequeues it. If the name already has an entry, that entry is kept and the queued source
    /// stays in the queue.
    /// </summary>
    public void TryAddNeedBackUiInfoToDic(string uiName)
    {
        if (_isJumpUiTransfer)
            if (sourceUiQueue.Count > 0)
            {
                if (!_backToSourceDic.ContainsKey(uiName))
                    _backToSourceDic.Add(uiName, sourceUiQueue.Dequeue());
            }
    }
    public void ClearNeedBackUiInfo__AfterCloseCurrentUi()
    {
        _backToSourceDic.Clear();
        sourceUiQueue.Clear();
    }

    /// <summary>
    /// Called with the destination screen. It ends the jump and closes every other open legacy
    /// screen and every UINewManager window.
    /// </summary>
    public void CloseSourceUi_AfterJumpUi(UI_Behaviour uiBehaviour)
    {
        if (_isJumpUiTransfer)
        {
            _isJumpUiTransfer = false;
            CloseAllUi(uiBehaviour);
        }
    }

    /// <summary>
    /// For the screens in this list, opening leaves the main screen's clickability unchanged.
    /// </summary>
    List<string> ignoreuiList_uimainClick = new List<string>() { typeof(UI_GetCoin).Name,typeof(UI_Announce).Name
  ,typeof(UI_Resurrection).Name,typeof(UI_EmergencyEventTips).Name,typeof(UI_FunctionOpen).Name,typeof(UI_RoleInfo).Name,typeof(UI_Tips).Name,typeof(UI_GetItems).Name,typeof(UI_common_PurchaseTimes).Name,typeof(UI_Talking).Name
    ,typeof(UI_Quick_Purchase).Name};
    public void OpenUi<T>(params object[] objects)
    {
        string name = typeof(T).Name;
        OpenUi(name, objects);
    }
    /// <summary>
    /// The order of steps matters. It plays the sound, checks the unlock state, and sets
    /// main-screen clicks to the opposite of the result, so an opened screen blocks clicks and a
    /// locked one leaves them on. The return pair is recorded before routing.
    /// </summary>
    public void OpenUi(string uiName, params object[] objects)
    {

        AudioManager.Instance.Play__Sound(MusicEnum.OpenUi);

        UGUI_EventListener.canPlaySound = false;

        bool open = FunctionOpenUtil.CheckFunctionCanOpen(uiName,true);
        if (! ignoreuiList_uimainClick.Contains( uiName))
        {
            Logic_Main.Ui_main.SetUiCanClick(!open);
        }
        if (!open)
        {
            if (_isJumpUiTransfer)
            {
                _isJumpUiTransfer = false;
            }
            return;
        }
        TryAddNeedBackUiInfoToDic(uiName);

        if (uiName == typeof(UI_Shop).Name)
        {
            UINewManager.JumpWindow<UI_Shop>(objects);
        }
        else if (uiName == typeof(UI_SecretField).Name)
        {
            UINewManager.JumpWindow<UI_SecretField>();
        }
        else if (_uiProxy.Has(uiName))
        {          
            _uiProxy.Open(uiName, objects);
        }       
        else
        {
            // No handler exists for this name, so clicks on the main screen are turned back on
            // and a pending jump ends.
            Logic_Main.Ui_main.SetUiCanClick(true);
            _isJumpUiTransfer = false;
        }
    }

    /// <summary>
    /// If the screen is a jump destination, isJustClose is forced to true so that the main scene is
    /// not restored, and PopUI then reopens the source.
    /// </summary>
    public void CloseUi<T>(bool isJustClose = false, bool canPlaySound = true) where T : UI_Behaviour
    {
        string name = typeof(T).Name;

        bool isBackTosource = _backToSourceDic.ContainsKey(name);
        Close(name, isBackTosource ? true : isJustClose, canPlaySound);
        PopUI(name);
    }

    public void TryDestroy<T>() where T : UI_Behaviour
    {
        string name = typeof(T).Name;

        if (_uiCacheDictionary.ContainsKey(name))
        {
            var uiBehaviour = _uiCacheDictionary[name];
            if (uiBehaviour != null)
            {
                // For effect screens, the canvas must be fetched and queued back into
                // System_UIEffect's pool before RemoveuieffectCanvas drops the mapping; otherwise
                // a null would be queued.
                if (uiBehaviour.GetCanvasType() == UICanvasType.EffectCanvas)
                {
                    uiCanvasManager.closeUiEffectcanvas(name);
                    ClientSystem.Instance.GetSystem<System_UIEffect>().effectcanvasQueue.Enqueue(GetUiEffectcanvas(name));
                    uiCanvasManager.RemoveuieffectCanvas(name);
                }

                Destroy(_uiCacheDictionary[name].CacheGameObject);
            }

            // The key is removed even when its value was null.
            _uiCacheDictionary.Remove(name);
        }
    }

    //remain the cache
    public void CloseAllUi(UI_Behaviour survive = null)
    {
        // If an async load is running, it is flagged so that its result is discarded.
        if (IsLoadingAsyncNow)
            needTerminate = true;

        foreach (var item in _uiCacheDictionary)
        {
            // Only open screens are closed; screens already closed stay as they are.
            if (item.Value != null && item.Value != survive)
                if (item.Value.GetUiState() != UIState.Closed)
                {
                    var isEffect = item.Value.GetCanvasType() == UICanvasType.EffectCanvas;
                    if (!isEffect)
                        item.Value.CloseWindow(true, false);
                    else
                    {
                        // Effect screens are closed with a false first argument, their camera is
                        // switched off, and they are parked at (3000,3000); Open moves them back
                        // to zero. Cache entries are kept.
                        item.Value.CloseWindow(false, false);
                        uiCanvasManager.closeUiEffectcanvas(item.Key);
                        item.Value.CacheTransform.anchoredPosition = new Vector2(3000, 3000);


                    }

                }


        }
        UINewManager.CloseAllWindow();

    }
    /// <summary>
    /// Closes each cached screen with isJustClose false. For every screen this also re-enables the
    /// main scene camera, the "MainScence" scene and the main UI state.
    /// </summary>
    public void CloseAllUiThenBackToScence()
    {
        if (IsLoadingAsyncNow)
            needTerminate = true;
        foreach (var item in _uiCacheDictionary)
        {
            if (item.Value != null)
            {
                Close(item.Value.name, false, false);
            }
        }
        UINewManager.CloseAllWindow();
    }


    /// <summary>
    /// Returns true only when a cached screen is in the Opening state; an uncached name gives
    /// false.
    /// </summary>
    public bool IsUiActivity<T>() where T : UI_Behaviour
    {
        string name = typeof(T).Name;
        if (_uiCacheDictionary.ContainsKey(name))
        {
            T ui = _uiCacheDictionary[name].GetComponent<T>();
            return ui.GetUiState() == UIState.Opening;
        }
        return false;
    }

    public Canvas GetUiEffectcanvas(string name)
    {
        return uiCanvasManager.GetUiEffectcanvas(name);
    }

    public void SetNameLable(GameObject namelable, UINameLableManager.NameLableType type)
    {
        _uiNameLableManager.SetNameLable(namelable, type);
    }

    public GameObject GetNameLable(UINameLableManager.NameLableType type)
    {
        return _uiNameLableManager.GetNameLable(type);
    }

    /// <summary>
    /// Returns the cached behaviour or null, and never triggers a load.
    /// </summary>
    public UI_Behaviour GetUi<T>() where T : UI_Behaviour
    {
        string name = typeof(T).Name;
        if (_uiCacheDictionary.ContainsKey(name))
        {
            return _uiCacheDictionary[name];
        }
        return null;
    }

    #region private

    private bool HasLoad(string ui)
    {
        return _uiCacheDictionary.ContainsKey(ui) && _uiCacheDictionary[ui] != null;
    }

    void LoadUI(string ui, Action operateAfterLoaded)
    {
        // Any existing key, even one holding null, stops the load. Membership in overlayUiList
        // decides the overlay flag passed to ResMan.
        if (_uiCacheDictionary.ContainsKey(ui))
        {
            return;
        }
        bool isOverlay_behind = overlayUiList.Contains(ui);
        if (isLoadByAsync)
        {
            if (IsLoadingAsyncNow)
                return;
            IsLoadingAsyncNow = true;
            ResMan.Instance.LoadUI_Async(ui, (prefab) =>
            {
                IsLoadingAsyncNow = false;
                // A discarded result deactivates the prefab, does not cache it and never runs
                // operateAfterLoaded. The flag is reset so that the next load can proceed.
                if (needTerminate)
                {
                    needTerminate = false;
                    prefab.SetActive(false);
                    return;
                }
                RegisterUI(ui, prefab, operateAfterLoaded);
            },false, isOverlay_behind);
        }
        else
        {
            var prefab = ResMan.Instance.LoadUI(ui, isOverlay_behind);
            RegisterUI(ui, prefab, operateAfterLoaded);
        }
    }

    void RegisterUI(string uiName, GameObject uiPrefab, Action operateAfterLoaded)
    {
        UI_Behaviour uiBehaviour = uiPrefab.GetComponent<UI_Behaviour>();
        //this is for repeated ui like remote map  ,"UI_Remote_Map{0}", use name_1 to check uiname
        if (uiBehaviour.name != uiName)
        {
            var uibehaviours = uiPrefab.GetComponentsInChildren<UI_Behaviour>(true);
            for (int i = 0; i < uibehaviours.Length; i++)
            {
                if (uibehaviours[i].name == uiName)
                {
                    uiBehaviour = uibehaviours[i];
                    break;
                }
            }
        }
        if (uiBehaviour == null)
        {
            Logger.LogError("【 UIManager 】 uiBehaviour is Null" + uiName);
            return;
        }

        if (!_uiCacheDictionary.ContainsKey(uiName))
        {

            _uiCacheDictionary.Add(uiName, uiBehaviour);
            // An effect screen gets a pooled canvas once per name.
            if (uiBehaviour.GetCanvasType() == UICanvasType.EffectCanvas)
            {

                if (!uiCanvasManager.HasRegister(uiName))
                {
                    RegisterEffectCanvas(uiName, uiBehaviour.CacheGameObject);
                }

            }
        }
        else
        {
            // On a duplicate load, only the extra UI_Behaviour component is destroyed, and the
            // proxy notification and callback still run.
            Logger.LogWarn("【 UIManager 】 Repead Load " + uiName);
            Destroy(uiBehaviour);

        }

        // The proxy is told after the cache is updated, so anything it does next can find the
        // screen.
        _uiProxy.Loaded(uiName);

        if (operateAfterLoaded != null)
            operateAfterLoaded();
    }



    /// <summary>
    /// Acts only when System_UIEffect's pool has a canvas. Otherwise no canvas is registered, and
    /// later open or close calls for that effect screen log errors in UICanvasManager.
    /// </summary>
    void RegisterEffectCanvas(string ui, GameObject UiPrefab)
    {
        if (ClientSystem.Instance.GetSystem<System_UIEffect>().effectcanvasQueue.Count > 0)
        {
            var uiEffectcanvase = ClientSystem.Instance.GetSystem<System_UIEffect>().effectcanvasQueue.Dequeue();
            uiCanvasManager.Registeruieffectcanvase(ui, uiEffectcanvase);
            uiEffectcanvase.name = ui + "__Canvas_UiEffect";
            uiEffectcanvase.gameObject.SetActive(true);
            // The screen is parented without keeping world position, then hidden until Open shows
            // it.
            UiPrefab.transform.SetParent(uiEffectcanvase.transform, false);
         
            UiPrefab.SetActive(false);
        }
    }
    void Open(string uiName, params object[] objects)
    {
        // The name must already be cached, because the dictionary indexer throws for a missing
        // key.
        UI_Behaviour uiBehaviour = _uiCacheDictionary[uiName];
        if (uiBehaviour.GetCanvasType() == UICanvasType.EffectCanvas)
        {
            float delaytime = 0;

            var ispopui = uiBehaviour.GetUiType() == UIOpenWayTypeEnum.Pop;
            // Pop screens wait 0.4 s and re-enable the main scene camera. UI_Bag opened with two
            // or more arguments waits 0 s instead.
            delaytime = ispopui ? 0.4f : 0f;
            //open scence camera
            if (ispopui)
            {
                ClientSystem.Instance.GetSystem<System_UIScence>().EnableScenceMainCamera();
            }
            //special delay to show bag camera
            if (uiName == typeof(UI_Bag).Name)
            {
                if (objects != null && objects.Length >= 2)
                {
                    delaytime = 0;
                }
            }
            DelayHelper.DelayDo(delaytime, () =>
            {
                uiBehaviour.CacheTransform.anchoredPosition = Vector2.zero;
                uiCanvasManager.OpenUiEffectcanvas(uiName);
            });

        }
        // OpenWindow runs immediately, while the move to the origin and the camera switch wait for
        // the delay.
        uiBehaviour.OpenWindow(objects);
    }

    void Close(string ui, bool isJustClose, bool canPlaySound = true)
    {
        if (!_uiCacheDictionary.ContainsKey(ui)) return;
        var uibehaviour = _uiCacheDictionary[ui];
        bool isEffect = uibehaviour.GetCanvasType() == UICanvasType.EffectCanvas;
        // With isJustClose set, non-effect screens only close their window, and effect screens
        // skip CloseWindow entirely and are handled below.
        if (isJustClose)
        {
            if (!isEffect)
                uibehaviour.CloseWindow(true, canPlaySound);
        }
        else
        {
            // A full close also restores the main scene camera and the "MainScence" scene, and
            // restores the main UI state when Logic_Main.Ui_main exists.
            if (_uiCacheDictionary.ContainsKey(ui))
            {
                _uiCacheDictionary[ui].CloseWindow(!isEffect, canPlaySound);
                ClientSystem.Instance.GetSystem<System_UIScence>().EnableScenceMainCamera();
                ClientSystem.Instance.GetSystem<System_UIScence>().EnableSence("MainScence");
                if(Logic_Main.Ui_main)
                Logic_Main.Ui_main.SetUIMainState(true);
            }
        }

        // On both paths, an effect screen's camera is switched off and the screen is parked at
        // (3000,3000) until Open resets it to zero.
        if (isEffect)
        {
            uiCanvasManager.closeUiEffectcanvas(ui);
            uibehaviour.CacheTransform.anchoredPosition = new Vector2(3000, 3000);
        }
    }

    #endregion

}
