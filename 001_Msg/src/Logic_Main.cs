/*
 * Runs the main town scene. Awake sets up global loading and UI services, and Start builds the
 * spatial grid, the player, music, the main UI, the scene cameras and the message handlers, then
 * reports the loaded scene to the server and requests base data. Through IMsgCallBack, a
 * scene-loaded reply goes to AnalyzeScenceTransferCallBack, which uses the stored transfer state
 * to either open a feature window or restore the main scene and close loading. A fight-enter
 * message stores the battle data and opens the battlefield. Invite, compare and award popups are
 * dropped while a fight runs.
 */
using UnityEngine;
using Msg;
using DataBaseSpace;
using TriggerEventSpace;
using Cross;
using System;

public class Logic_Main : MonoBehaviour,IMsgCallBack {
	
	/// <summary>
	/// Set in Awake, so the most recently woken instance is the one referenced.
	/// </summary>
	public static Logic_Main Instance;
	/// <summary>
	/// Static, so the reference outlives this component. InitUi builds the main UI only when this
	/// is null, and SetUiMainNull makes the next InitUi build it again.
	/// </summary>
	private static UI_Main ui_main;
    public static UI_Main Ui_main
    {
        get { return ui_main; }
    }

    public static void SetUiMainNull()
    {
        ui_main = null;
    }

    private void Awake()
    {
        // This is a global Unity setting and stays in effect after this component is gone.
        Application.backgroundLoadingPriority = ThreadPriority.High;
        Instance = this;

        // The canvas scaler is added only when the overlay canvas exists.
        if (UINewManager.OverLayCanvas != null)
            TweenHelper.GetOrAddComponent<Tool_CanvasScaler>(UINewManager.OverLayCanvas);

        ClientDateBase.Instance().RemoteStorageData.GetSpeedState();
        
        UIManager.Instance.Init();
    }


    /// <summary>
    /// The order matters. InitSuDuKu must come before CreateSelf, which uses Session.sudoku to
    /// index the player. Register runs before CS_SCENE_LOADED is sent, so the SC_SCENE_LOADED reply
    /// has a handler.
    /// </summary>
    void Start () {
        InitSuDuKu();
        CreateSelf();
        InitMusic();
        InitUi();
        InitUiScenceSystem();
        InitChatRoom();
        Register();
        ClientSystem.Instance.GetSystem<System_UIEffect>().Init();
        Session.SmallLoadingInit();

        CS_Scene_Loaded sceneLoaded = new CS_Scene_Loaded();
        // The area id is the player's grid index, set in CreateSelf.
        sceneLoaded.areaId = Session.Self.Index;
        Session.Send(MsgCode.CS_SCENE_LOADED, sceneLoaded);
        
        RequestBasicDataFromSever();
    }
    
    private void OnDestroy()
    {
        ClientSystem.Instance.Clear();
        SingletonGeneric<MsgManager>.Instance.Clear();
    }

    /// <summary>
    /// Builds the spatial grid from the current scene's coordinate rect and cell sizes, and passes
    /// the rect's width and height to the map-transfer system.
    /// </summary>
    private void InitSuDuKu()
    {
        var table = SingletonGeneric<LoaderManager>.Instance.GetTable<ScenceCTable>();
        var vo = table.Get(SceneSTable.Instance.currentSceneId);
        Rect rect = vo.CoordinateRect;
        Session.sudoku = new Sudoku(rect,vo.GridWidth,vo.GridHeight);
        ClientSystem.Instance.GetSystem<System_MapTransfer>().InitCurrentMapRect(rect.width,rect.height);
    }
    
    private void InitUi()
    {
        if (ui_main == null)
        {
            // GuideMan is initialised only together with a newly built main UI.
            var go = SingletonGeneric<ResMan>.Instance.LoadUI("UI_Main");
            ui_main = go.AddComponent<UI_Main>();
            SingletonGeneric<GuideMan>.Instance.Init();
        }
        
    }
    
    void InitUiScenceSystem()
    {
        // Needs a root named "Scenes" with a child "SceneMain" that has a Tool_Lighting and a
        // "Main Camera" child with a Camera.
        var allScencesRootObj = GameObject.Find("Scenes");
        var sec_MainRootObj = allScencesRootObj.transform.Find("SceneMain").gameObject;
        var scen_MainCamera = allScencesRootObj.transform.Find("SceneMain/Main Camera").GetComponent<Camera>();
        var tool_scenemainlighting = sec_MainRootObj.GetComponent<Tool_Lighting>();

        ClientSystem.Instance.GetSystem<System_UIScence>().InitRootPrefab(allScencesRootObj);
        // "MainScence" is the key that AnalyzeScenceTransferCallBack later passes to EnableSence.
        ClientSystem.Instance.GetSystem<System_UIScence>().RegisterScenceInfo(new UiScenceInfo("MainScence",sec_MainRootObj,tool_scenemainlighting,scen_MainCamera));
    }
    
    private void InitMusic()
    {
        AudioManager.Instance.PlayBG();
    }

    private void InitChatRoom()
    {
        // Calls UpdateChatLoop by name right away and then every 0.05 s, which is 20 times per
        // second. Renaming the method would stop these calls without any compile error.
        InvokeRepeating("UpdateChatLoop", 0, 0.05f);
    }

    /// <summary>
    /// Set elsewhere and consumed by DoGuideSystenAction when loading closes.
    /// </summary>
    public static Action Guiderewardaction;

    /// <summary>
    /// The action is invoked once whenever it is set, and it is cleared here.
    /// </summary>
    void DoGuideSystenAction()
    {
        if (Guiderewardaction != null )
        {
            // The action is copied and the field cleared before the call, so if the action sets a
            // new Guiderewardaction, that one is kept for the next run.
            Action action = Guiderewardaction;
            Guiderewardaction = null;
            action();
        }
    }

    private void RequestBasicDataFromSever()
    {
        // Once bag data is initialised, none of the requests below are sent again on later town
        // loads.
        if (ClientDateBase.Instance().BagData.isInit)
            return;
        
        Session.Send(MsgCode.CS_ITEM_PACK, null);
        Session.Send(MsgCode.CS_SYSTEM_STATE, null);
        
        // Team info is requested only for a player in a team, and product info only on Android.
        if(ClientDateBase.Instance().PlayerInfoData.IsInTeam)
            Session.Send(MsgCode.CS_TEAM_INFO, null);
        
        if (Application.platform == RuntimePlatform.Android)
        {
            ClientDateBase.Instance().RechargeData.GetProductInfosFromSever();
        }
    }

    void CreateSelf()
    {
       // The follow target and Session.Self are cleared first. They are set to the new player only
       // after it is loaded, given its grid index and given its figure.
       Tool_CameraFlow ctrl = TweenHelper.GetOrAddComponent<Tool_CameraFlow>(Camera.main.gameObject);
       ctrl.target = null;
       Session.Self = null;

       PlayerVO vo = SceneSTable.Instance.SelfVO;

       Player self = SingletonGeneric<ResMan>.Instance.LoadPlayer(vo);
       // The index comes from the x and z position, so the grid lies on the horizontal plane.
       self.SetIndex(Session.sudoku.GetIndexByPos(self.position.x,self.position.z));
       self.Figure = SingletonGeneric<ResMan>.Instance.LoadFigure_Player(vo.heroId);
       ctrl.target = self.transform;
       Session.Self = self;
    }
    
    

	void UpdateChatLoop()
	{
	}

    /// <summary>
    /// Some states restore the main scene and close loading; the others leave it to the opened
    /// window. TowerBattle and Arena restore only when a level-up guide is pending and clear that
    /// flag; otherwise they open UI_Trial or UI_Arena. Story also restores when JudgeCanOpenUiStory
    /// fails. Ladder always opens UI_Ladder without restoring. The default case returns at once, so
    /// neither the restore nor a pending callback runs. When no restore happens,
    /// CloseTownLoadingIfNeed can close loading later.
    /// </summary>
    private void AnalyzeScenceTransferCallBack()
    {
        bool isNeedCallBack = false;

        var stateEnum = ClientDateBase.Instance().ScenceTransferStateScenceEnum;
        switch (stateEnum)
        {
            case UI_Enum.ScenceTransferStateEnum.TowerBattle:
                if (GuideMan.HasLevelUpGuide)
                {
                     GuideMan.HasLevelUpGuide = false;
                     isNeedCallBack = true;
                }
                else
                {
                     UIManager.Instance.OpenUi<UI_Trial>();
                }

                break;
            case UI_Enum.ScenceTransferStateEnum.Story:
                int unopenStoryId;
               if (GuideMan.HasLevelUpGuide || !ClientDateBase.Instance().StoryData.JudgeCanOpenUiStory(out unopenStoryId))
                {
                    GuideMan.HasLevelUpGuide = false;
                    isNeedCallBack = true;
                }
                else
                {
                    ClientDateBase.Instance().StoryData.FingerGuideController.UpdateStoryFingerState(StoryFingerStateEnum.Battle);
                    UIManager.Instance.OpenUi<UI_Story>();
                }
                break;
            case UI_Enum.ScenceTransferStateEnum.Arena:
                if (GuideMan.HasLevelUpGuide)
                {
                    GuideMan.HasLevelUpGuide = false;
                    isNeedCallBack = true;
                }
                else
                {
                    UIManager.Instance.OpenUi<UI_Arena>();
                }
                break;
            case UI_Enum.ScenceTransferStateEnum.Ladder:
                UIManager.Instance.OpenUi<UI_Ladder>();
                break;
            case UI_Enum.ScenceTransferStateEnum.Main:
                isNeedCallBack = true;
                break;
            case UI_Enum.ScenceTransferStateEnum.TransferScence:
                // The stored callback runs after the main scene has been restored and is cleared
                // after the call.
                _transferScenceCallback = (() => 
                {
                    ClientSystem.Instance.GetSystem<System_MapTransfer>().ActionTransferCallBack();
                });
                isNeedCallBack = true;
                break;
            case UI_Enum.ScenceTransferStateEnum.PVP:
                isNeedCallBack = true;
                break;
            case UI_Enum.ScenceTransferStateEnum.FORCE_PVP:
                isNeedCallBack = true;
                break;
            case UI_Enum.ScenceTransferStateEnum.ShowDeath:
                isNeedCallBack = true;
                // UI_Resurrection opens only after the main scene and main UI are active again.
                _transferScenceCallback = (() => 
                {
                    UIManager.Instance.OpenUi<UI_Resurrection>();
                });
                break;
            default:
                isNeedCallBack = true;
                return;
        }
        if (isNeedCallBack)
        {
            // The main scene object, its camera and the main UI are enabled before loading is
            // closed.
            ClientSystem.Instance.GetSystem<System_UIScence>().EnableSence("MainScence");
            ClientSystem.Instance.GetSystem<System_UIScence>().EnableScenceMainCamera();
            
            Ui_main.SetUIMainState(true);
            CloseScenceLoading();
        }
        if (_transferScenceCallback != null)
        {
            _transferScenceCallback();
            _transferScenceCallback = null;
        }
    }
    
    private void CloseScenceLoading()
    {
        DoGuideSystenAction();
        // Resets the state to Main, so the next scene load without a newly set state takes the
        // Main path.
        ClientDateBase.Instance().ScenceTransferStateScenceEnum = UI_Enum.ScenceTransferStateEnum.Main;

        // The smooth progress close is sent only on a return from battle. The flag is cleared, so
        // it is sent once per return.
        if (BackTownFromBattle)
        {
            UIEventManager.DispatchEvent(UIDefine.Event_SceneProgressSmoonthClose,null);
            BackTownFromBattle = false;
        }
        
        // The new-scene guide check is put off by one frame through DelayHelper.
        DelayHelper.AfterFrameDo(1,() => { SingletonGeneric<GuideMan>.Instance.CheckGuide_NewScene(); });

        if(ClientDateBase.Instance().PopNoticeData.HaveNoticeInfo())
        {
            UIManager.Instance.OpenUi<UI_Announce>();
        }
    }

    public static bool BackTownFromBattle = false;

    /// <summary>
    /// Closes loading only when the current transfer state equals the given one.
    /// </summary>
    public void CloseTownLoadingIfNeed(UI_Enum.ScenceTransferStateEnum _enum)
    {
        if (ClientDateBase.Instance().ScenceTransferStateScenceEnum == _enum)
            this.CloseScenceLoading();
    }

    void Register()
    {
        // Each code registered here has a case in MsgCallBack. The last three are handled only
        // outside fights.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_SCENE_LOADED, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.S_FIGHT_ENTER, this);

        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.S_LEGION_INVITE, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.S_FIGHT_COMPARE_REQ, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_GUILD_AWARD, this);
    }

    static System.Action _transferScenceCallback;

    void ScenceLoad(Packet pack)
    {        
        AnalyzeScenceTransferCallBack();
    }

    void FightEnter(Packet pack)
    {
        // The battle data is pushed and the fight context entered before the battlefield is
        // opened.
        var data = pack.ReadProtobuf<S_Fight_Enter>();
        Battlefield.PushInfo(data);
        
        SingletonGeneric<FightContextVO>.Instance.EnterFight();

        var fightCVO = SingletonGeneric<ResMan>.Instance.LoadCSV_FightMapById(data.mapId);

        // Other modes open the battlefield at once. PVP_MATCH refreshes the ladder rank request
        // time if that rank data exists, opens UI_Ladder with the fight data, and opens the
        // battlefield after DelayDo's delay of 1.
        if (data.mode != FightMode.PVP_MATCH)
            UIEventManager.DispatchEvent(UIDefine.Event_OpenBattleFieldScene, fightCVO);
        else
        {
            if (ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__LadderID) != null)
            {
                ClientDateBase.Instance()._totalRankData.GetRankDate(Client_Define.Rank__LadderID)
                              .RefreshRankInfoRequestTime__AfterFight();
            }

            UIManager.Instance.OpenUi<UI_Ladder>(data);
            DelayHelper.DelayDo(1, () => { UIEventManager.DispatchEvent(UIDefine.Event_OpenBattleFieldScene, fightCVO); });
        }
    }

    void S_LegionInvite(Packet pack)
    {
        Msg.S_LegionInvite data = pack.ReadProtobuf<Msg.S_LegionInvite>();
        // The first array element picks the tip kind: 2 here for a legion invite, 1 for a fight
        // compare.
        UIManager.Instance.OpenUi<UI_EmergencyEventTips>(new object[] {2, data });
    }

    void S_FightCompareReq(Packet pack)
    {
        Msg.S_Fight_Compare data = pack.ReadProtobuf<Msg.S_Fight_Compare>();
        UIManager.Instance.OpenUi<UI_EmergencyEventTips>(new object[] { 1, data });
    }

    void SC_GuideAward(Packet pack)
    {
        SC_GuildAward m = pack.ReadProtobuf<SC_GuildAward>();
        // The nested hero's id is used when present, otherwise the top-level heroId. Both branches
        // assign it, so -1 never reaches the UI.
        int heroId = -1;
        if (m.hero != null)
            heroId = m.hero.heroId;
        else
            heroId = m.heroId;

        UIManager.Instance.OpenUi<UI_Bag_HeroComPound>(new object[]{ HeroCompoundOrginEnum.GuideReward, heroId});
    }
    
    public bool msgCallBack__doNotCheckUi { get; set; }
    public bool CanCallBack()
    {
        // Always true, so every registered message reaches MsgCallBack.
        return true;
    }
    
    /// <summary>
    /// Handled in two passes. Scene-load and fight-enter are always processed. The popup messages
    /// are dropped while IsFighting is true, so for example a legion invite that arrives mid-fight
    /// is never shown.
    /// </summary>
    public void MsgCallBack(Packet pack)
    {        
        var msgName = pack.Code;
        switch (msgName)
        {
            case MsgCode.SC_SCENE_LOADED:
                  ScenceLoad(pack);
                  break;
            case MsgCode.S_FIGHT_ENTER:
                  FightEnter(pack);
                  break;
        }

        if (SingletonGeneric<FightContextVO>.Instance.IsFighting)
            return;
        
        switch (msgName)
        {
            case MsgCode.S_LEGION_INVITE:
                S_LegionInvite(pack);
                break;
            case MsgCode.S_FIGHT_COMPARE_REQ:
                   S_FightCompareReq(pack);
                break;
            case MsgCode.SC_GUILD_AWARD:
                SC_GuideAward(pack);
                break;
        }
    }
}
