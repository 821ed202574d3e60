/*
 * Drives the main in-game HUD: it finds its buttons and panels by child path, maps most buttons to
 * the name of the UI they open, and routes clicks through one handler gated by a clickable flag.
 * Setup in OnInitWindow must run in its order, because later steps read the buttons, groups and
 * the UI_Main_Button helper that earlier steps fill. DOTween animations slide the bottom button
 * group, the activity strip and the whole HUD in and out, and shared boolean flags record their
 * open/closed and in-progress state. Once the bottom and activity groups are open and no
 * full-screen slide is running, a callback asks the guide system to continue; the guide readiness
 * check and the promote observer read the same flags. Showing another UI goes through ActiveUi,
 * which sets the scene camera, deactivates this object and activates the target.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using Msg;
using MyTools;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
public class UI_Main : UI_Behaviour_Language, IGuideIsUiReady, UI_Interface.IUiSystemPromoteObserver
{
    /// <summary>
    /// False until OnOpenWindow has run once, so the first open after loading skips the restore
    /// animations and later opens slide the HUD back into place.
    /// </summary>
    private bool _notJustLoadScence = false;
    /// <summary>
    /// These three group roots are assigned in InitButtonTable and hidden as a block in a secret
    /// scene.
    /// </summary>
    private GameObject FunctionButtonGO;
    private GameObject SystemButtonGO;
    private GameObject ActivityButtonGO;

    /// <summary>
    /// Only found and wired in a secret scene; elsewhere it stays null, which is why OnButtonClick
    /// checks it for null before comparing.
    /// </summary>
    private Button button_secreTteam;
    private Button button__main_menu;
    private Button button__roleicon_frame;
    private Button button__diamond_plus;
    private Button button__silver_plus;
    private Button button__energy_plus;

    private Button button__hero;
    private Button button__team;
    private Button button__bag;
    private Button button__friend;
    private Button button__army;
    private Button button__camp;
    private Button button__talking;
    private Button button__map;
    private Button button__battleHall;
    private Button button__vip;
    private Button button__welfarehall;
    private Button button__guide;
    private Button button__task;
    private Button button__heroRecuirt;
    private Button button__shop;
    private Button button__story;
    private Button button__inviteTeam;
    private Button button__mail;
    private Button button__notice;
    private Button button__rank;
    private Button button__activity_open;
    private Button button__activity_close;
    private RectTransform activityPanel;
    private RectTransform secretFieldPanel;

    private UI_MainView _uiMainView;
    private UI_Main_Talking uiMainTalking;
    private UI_Main_TaskDes uiMainTaskDes;
    private UI_Main_Button uiMainButton;
    private UI_Main_RoleInfoEnter uiMainRoleInfoEnter;
    private UI_MiniMap uimainMiniMap;

    private UI_Finger uiFinger;
    public static bool canShowAutoPlay = false;

    private Image image_story;
    private Image image_npc;
    private GameObject NpcIcon;

    private Text text__story;

    /// <summary>
    /// Maps a button's GameObject to the type name of the UI it opens; filled by
    /// TryRegisterButtonJumpTable and read by OnButtonClick, where a missing key yields an empty
    /// name and no UI opens.
    /// </summary>
    private Dictionary<GameObject, string> uiButtonTableDic = new Dictionary<GameObject, string>();

    /// <summary>
    /// The name argument is not used; the HUD reports ready only when it is active, the scene state
    /// is Main, and both the bottom group and the activity group are fully open.
    /// </summary>
    bool IGuideIsUiReady.IsGuideSystemReady(string name)
    {
        bool isMainUiActive = CacheGameObject.activeSelf;
        bool isUiStateMain = ClientDateBase.Instance().ScenceTransferStateScenceEnum == UI_Enum.ScenceTransferStateEnum.Main;
        bool isBottomGroupCanClick = !_isBottomGroupClose;
        bool isActivityCanClick = !_isActivityGroupClose;
        return isMainUiActive && isUiStateMain && isBottomGroupCanClick && isActivityCanClick;
    }

    UI_Enum.UiPromoteTypeEnum UI_Interface.IUiSystemPromoteObserver.GetType()
    {
        return UI_Enum.UiPromoteTypeEnum.UI_MainGroupButton;
    }

    /// <summary>
    /// While the bottom group is closed this always reports false, whatever System_Promote would
    /// say.
    /// </summary>
    bool UI_Interface.IUiSystemPromoteObserver.JudgeCanPromote()
    {
        return !_isBottomGroupClose && ClientSystem.Instance.GetSystem<System_Promote>().JudgeMainGroupCanPromote();
    }

    /// <summary>
    /// The task description is reopened even when the HUD is inactive, but the new-function check
    /// runs only when this component is active and enabled.
    /// </summary>
    public void CallBackAfterTaskReward()
    {
        if (uiMainTaskDes != null)
        {
            uiMainTaskDes.OpenWindow();
        }
        if (!isActiveAndEnabled) return;
        TryBeginNewFuctionOpenByData();
    }

    public void RoleInfoEnter(PlayerVO playerVo)
    {
        uiMainRoleInfoEnter.OpenWindow(playerVo);
    }
    public void CloseRoleInfoEnter()
    {
        uiMainRoleInfoEnter.CacheGameObject.SetActive(false);
    }

    /// <summary>
    /// Gate checked first in OnButtonClick; while false every click is ignored, and ActiveUi and
    /// OnOpenWindow set it back to true.
    /// </summary>
    [SerializeField] private bool _canClick = true;
    public void SetUiCanClick(bool arg = true)
    {
        _canClick = arg;
    }

    /// <summary>
    /// Toggles the whole GameObject, so Unity's enable and disable hooks fire on each change.
    /// </summary>
    public void SetUIMainState(bool arg)
    {
        gameObject.SetActive(arg);
    }

    #region UI override

    #region awake and destroy

    protected override void UI_Awake()
    {
        base.UI_Awake();
        // Registered under the type name, which is the same key UI_OnDestroy uses to unregister.
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Main).Name, this);
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Main).Name);
    }

    #endregion

    #region enable and disable

    protected override void UI_OnEnable()
    {
        // Frame rate goes high while the HUD is shown and low again when it is disabled.
        MainGame.Instance.SetHighFrame();
        base.UI_OnEnable();
        // Runs each time the object is enabled, not only the first time.
        OpenWindow();
    }

    protected override void UI_OnDisable()
    {
        MainGame.Instance.SetLowFrame();
        base.UI_OnDisable();
        // Hiding the HUD also hides the role info panel, tells chat to hide its button and clears
        // the HUD effects.
        CloseRoleInfoEnter();
        UIEventManager.DispatchEvent(UIDefine.Event_ChatButtonState, false);
        ClientSystem.Instance.GetSystem<System_UIEffect>().ClearUIMainEffect();
    }

    #endregion

    #region init window

    protected override void OnInitWindow()
    {
        // The activity open/close buttons are wired here, ahead of InitButtonTable, because they
        // are not part of the jump table and are handled by direct comparison in OnButtonClick.
        button__activity_open = transform.Find("ActivityEntrance/button__open").GetComponent<Button>();
        button__activity_close = transform.Find("ActivityEntrance/button__close").GetComponent<Button>();
        activityPanel = transform.Find("ActivityEntrance/ActivityMask/Grid_activity").GetComponent<RectTransform>();
        secretFieldPanel = transform.Find("SecretField").GetComponent<RectTransform>();
        UGUI_EventListener.Get(button__activity_open.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__activity_close.gameObject).onClick = OnButtonClick;


        _uiMainView = CacheGameObject.GetOrAddComponent<UI_MainView>();
        _uiMainView.OpenWindow();

        // uiMainButton must exist before InitButtonTable, since TryRegisterButtonJumpTable
        // registers buttons on it.
        uiMainButton = CacheGameObject.GetOrAddComponent<UI_Main_Button>();
        uiMainTaskDes = transform.Find("TaskDes").GetOrAddComponent<UI_Main_TaskDes>();
        uiMainTalking = transform.Find("Talking").GetOrAddComponent<UI_Main_Talking>();
        uiMainRoleInfoEnter = transform.Find("RoleInfoEnter").GetOrAddComponent<UI_Main_RoleInfoEnter>();
        uimainMiniMap = transform.Find("Map").GetOrAddComponent<UI_MiniMap>();

        // Must run before SetHasOpenedButtonEnabled, InitPromoteSystem, the secret-scene branch
        // and Register_BottomButtonGroupAnimtion, all of which read buttons or group objects
        // assigned inside it.
        InitButtonTable();

        uiMainButton.SetHasOpenedButtonEnabled();

        InitPromoteSystem();

        // Needs uiMainTaskDes from above.
        UpdateTaskdesState();

        // InitButtonTable first set image_story to the button's own Image; this replaces it with
        // the child image, which is the one UpdateStoryButtonState toggles.
        image_story = button__story.transform.Find("image__story").GetComponent<Image>();
        NpcIcon = button__story.transform.Find("NpcIcon").gameObject;
        image_npc = NpcIcon.transform.Find("IconMask/image__npc_icon").GetComponent<Image>();
        text__story = button__story.transform.Find("text__word").GetComponent<Text>();

        //使用秘境专属UI排版
        if (SceneSTable.Instance.IsSecretScene)
        {
            // In a secret scene the map, the three button groups and the task description are
            // hidden, and only the separate team button is shown and wired.
            uimainMiniMap.CacheGameObject.SetActive(false);
            FunctionButtonGO.SetActive(false);
            SystemButtonGO.SetActive(false);
            ActivityButtonGO.SetActive(false);
            uiMainTaskDes.gameObject.SetActive(false);
            button_secreTteam = transform.Find("button__team").GetComponent<Button>();
            button_secreTteam.gameObject.SetActive(true);
            UGUI_EventListener.Get(button_secreTteam.gameObject).onClick = OnButtonClick;
        }
        else
        {
            uimainMiniMap.CacheGameObject.SetActive(true);
            // Outside a secret scene the activity strip is opened at start by sending the open
            // button through the normal click path, which also sets AuToPlay_Manager.IsAutoPlay to
            // false and does nothing if clicks are disabled.
            OnButtonClick(button__activity_open.gameObject);
        }

        // Needs button__main_menu from InitButtonTable and must run before any tween, since it
        // fills every RectTransform and callback the tweens use.
        Register_BottomButtonGroupAnimtion();

        uiFinger = gameObject.GetOrAddComponent<UI_Finger>();
        // The finger hint is anchored to the story button.
        uiFinger.SetFingerPosition(button__story.GetComponent<RectTransform>());
    }

    #region 根据UI按钮表设定按钮点击事件/按钮功能开启

    /// <summary>
    /// Every path below is a fixed child path under this transform; Transform.Find returns null for
    /// a missing child, so a renamed object makes the following GetComponent call throw.
    /// </summary>
    private void InitButtonTable()
    {
        button__diamond_plus = transform.Find("RoleInfo/RoleInfoFrame/Diamond/button__diamond_plus").GetComponent<Button>();
        button__silver_plus = transform.Find("RoleInfo/RoleInfoFrame/Silver/button__silver_plus").GetComponent<Button>();
        button__energy_plus = transform.Find("RoleInfo/button_energy_plus").GetComponent<Button>();
        button__roleicon_frame = transform.Find("RoleInfo/button__roleicon_frame").GetComponent<Button>();

        button__mail = transform.Find("SystemButton/Grid_system/Button__mail/button__mail").GetComponent<Button>();
        button__notice = transform.Find("SystemButton/Grid_system/Button__notice/button__notice").GetComponent<Button>();
        button__rank = transform.Find("SystemButton/Grid_system/Button__rank/button__rank").GetComponent<Button>();
        button__inviteTeam = transform.Find("SystemButton/Grid_system/Button__group/button__group").GetComponent<Button>();

        FunctionButtonGO = transform.Find("FunctionButton").gameObject;
        SystemButtonGO = transform.Find("SystemButton").gameObject;
        ActivityButtonGO = transform.Find("ActivityEntrance").gameObject;

        button__main_menu = transform.Find("FunctionButton/button__main_menu").GetComponent<Button>();

        button__bag = transform.Find("FunctionButton/ButtonMask1/FunctionButton/Button__bag/button__bag").GetComponent<Button>();
        button__team = transform.Find("FunctionButton/ButtonMask1/FunctionButton/Button__team/button__team").GetComponent<Button>();
        button__hero = transform.Find("FunctionButton/ButtonMask1/FunctionButton/Button__hero/button__hero").GetComponent<Button>();
        button__friend = transform.Find("FunctionButton/ButtonMask1/FunctionButton/Button__Friend/button__Friend").GetComponent<Button>();
        button__army = transform.Find("FunctionButton/ButtonMask1/FunctionButton/Button__bang/button__bang").GetComponent<Button>();
        button__camp = transform.Find("FunctionButton/ButtonMask1/FunctionButton/Button__camp/button__camp").GetComponent<Button>();


        button__map = transform.Find("Map/button__map").GetComponent<Button>();

        // The chat scroll area gets a Button added if it has none, so it can carry a click handler
        // like the other entries.
        button__talking = transform.Find("Talking/TalkingInfo/ScrollRect_Talking").GetOrAddComponent<Button>();

        button__heroRecuirt = transform.Find("ActivityEntrance/ActivityMask/Grid_activity/Activity1/button__recruit").GetComponent<Button>();
        button__shop = transform.Find("ActivityEntrance/ActivityMask/Grid_activity/Activity2/button__shop").GetComponent<Button>();
        button__vip = transform.Find("ActivityEntrance/ActivityMask/Grid_activity/Activity3/button__vip").GetComponent<Button>();
        button__guide = transform.Find("ActivityEntrance/ActivityMask/Grid_activity/Activity4/button__guide").GetComponent<Button>();
        button__welfarehall = transform.Find("ActivityEntrance/ActivityMask/Grid_activity/Activity5/button__welfarehall").GetComponent<Button>();

        // image_story is set from the button here and replaced with a child image later in
        // OnInitWindow.
        button__story = transform.Find("FunctionButton/ButtonMask2/FunctionButton/Button__story/button__story").GetComponent<Button>();
        image_story = button__story.GetComponent<Image>();
        button__task = transform.Find("FunctionButton/ButtonMask2/FunctionButton/Button__task/button__task").GetComponent<Button>();
        button__battleHall = transform.Find("FunctionButton/ButtonMask2/FunctionButton/Button__playgame/button__playgame").GetComponent<Button>();


        // Main menu and map are not in the jump table: the main menu toggles the bottom group and
        // the map picks its target UI at click time.
        UGUI_EventListener.Get(button__main_menu.gameObject).onClick = OnButtonClick;
        UGUI_EventListener.Get(button__map.gameObject).onClick = OnButtonClick;



        // These four top-bar buttons skip the open-parameter registration inside
        // TryRegisterButtonJumpTable.
        TryRegisterButtonJumpTable<UI_Setting>(button__roleicon_frame);
        TryRegisterButtonJumpTable<UI_Recharge>(button__diamond_plus);
        TryRegisterButtonJumpTable<UI_Vip_SliverGet>(button__silver_plus);
        TryRegisterButtonJumpTable<UI_common_PurchaseTimes>(button__energy_plus);

        TryRegisterButtonJumpTable<UI_Hero>(button__hero);
        TryRegisterButtonJumpTable<UI_Team>(button__team);
        TryRegisterButtonJumpTable<UI_Bag>(button__bag);
        TryRegisterButtonJumpTable<UI_BattleHall>(button__battleHall);
        TryRegisterButtonJumpTable<UI_HeroRecruit>(button__heroRecuirt);
        TryRegisterButtonJumpTable<UI_Army_Main>(button__army);
        TryRegisterButtonJumpTable<UI_Friend>(button__friend);
        TryRegisterButtonJumpTable<UI_Mail>(button__mail);
        TryRegisterButtonJumpTable<UI_Talking>(button__talking);
        TryRegisterButtonJumpTable<UI_Vip>(button__vip);
        TryRegisterButtonJumpTable<UI_WelfareHall>(button__welfarehall);
        TryRegisterButtonJumpTable<UI_Shop>(button__shop);
        TryRegisterButtonJumpTable<UI_Camp>(button__camp);

        TryRegisterButtonJumpTable<UI_Task_Guide>(button__guide);
        TryRegisterButtonJumpTable<UI_Task_Main>(button__task);
        TryRegisterButtonJumpTable<UI_Rank>(button__rank);
        TryRegisterButtonJumpTable<UI_Notice>(button__notice);
        TryRegisterButtonJumpTable<UI_PlayerTeam>(button__inviteTeam);
        TryRegisterButtonJumpTable<UI_Story>(button__story);
    }

    /// <summary>
    /// A button already in the table is skipped, so the first registration wins; otherwise the
    /// button is stored with the type name of T and its click goes to OnButtonClick.
    /// </summary>
    private void TryRegisterButtonJumpTable<T>(Button btn)
    {
        if (uiButtonTableDic.ContainsKey(btn.gameObject))
        {
            return;
        }

        // Type names are compared as strings, so for example UI_Recharge gives "UI_Recharge" and
        // matches the exclusion below, while UI_Hero is registered with uiMainButton.
        var uiToJump = typeof(T).Name;
        //非需要提前加载参数的按钮
        if (uiToJump != typeof(UI_Setting).Name
            && uiToJump != typeof(UI_Recharge).Name
            && uiToJump != typeof(UI_Vip_SliverGet).Name
            && uiToJump != typeof(UI_common_PurchaseTimes).Name)
        {
            uiMainButton.TryRegisterButtonOpenParamTable(btn, uiToJump);
        }   

        uiButtonTableDic.Add(btn.gameObject, uiToJump);
        UGUI_EventListener.Get(btn.gameObject).onClick = OnButtonClick;
    }


    /// <summary>
    /// Each registered prompt point is the child named image__promptpoint under a button, plus one
    /// on the bottom group itself; a button without that child makes GetUiPromoteImage throw.
    /// </summary>
    private void InitPromoteSystem()
    {
        var uiPromoteSystem = new UI_Promote();
        uiPromoteSystem.Register(UI_Enum.UiPromoteTypeEnum.UI_Bag, GetUiPromoteImage(button__bag));
        uiPromoteSystem.Register(UI_Enum.UiPromoteTypeEnum.UI_Hero, GetUiPromoteImage(button__hero));
        uiPromoteSystem.Register(UI_Enum.UiPromoteTypeEnum.UI_WelfareHall, GetUiPromoteImage(button__welfarehall));
        uiPromoteSystem.Register(UI_Enum.UiPromoteTypeEnum.UI_VIP, GetUiPromoteImage(button__vip));
        uiPromoteSystem.Register(UI_Enum.UiPromoteTypeEnum.UI_Task, GetUiPromoteImage(button__task));
        uiPromoteSystem.Register(UI_Enum.UiPromoteTypeEnum.UI_Mail, GetUiPromoteImage(button__mail));
        uiPromoteSystem.Register(UI_Enum.UiPromoteTypeEnum.UI_GuideTask, GetUiPromoteImage(button__guide));
        uiPromoteSystem.Register(UI_Enum.UiPromoteTypeEnum.UI_Friend, GetUiPromoteImage(button__friend));
        uiPromoteSystem.Register(UI_Enum.UiPromoteTypeEnum.UI_HeroRecruit, GetUiPromoteImage(button__heroRecuirt));

        GameObject promoteBottomTog = transform.Find("FunctionButton/image__promptpoint").gameObject;
        uiPromoteSystem.Register(UI_Enum.UiPromoteTypeEnum.UI_MainGroupButton, promoteBottomTog);

        // The filled registry is handed to System_Promote, which Notify and Update calls elsewhere
        // in this class rely on.
        ClientSystem.Instance.GetSystem<System_Promote>().Init(uiPromoteSystem);
    }

    private GameObject GetUiPromoteImage(Button button)
    {
        return button.transform.Find("image__promptpoint").gameObject;
    }

    #endregion

    #region open ui/jump ui process

    protected override void OnOpenWindow(params object[] objects)
    {
        // After the first open, the HUD slides back in and any bottom or activity group left
        // closed is reopened; the activity group stays closed in a secret scene.
        if (_notJustLoadScence)
        {
            Tween_FullScreenButtonAnimation(false, null, 0.36f);
            if (_isBottomGroupClose)
            {
                Tween_BottomButtonGroupAnimtion();
            }
            if (_isActivityGroupClose && !SceneSTable.Instance.IsSecretScene)
            {
                Tween_ActivityGroup(true);
            }
        }
        _notJustLoadScence = true;
        //弹出获得物品界面
        List<C_ItemInfo> rewards = ClientDateBase.Instance().MainTaskData.TryGetMainTaskAward();
        if (rewards != null)
        {
            UIManager.Instance.OpenUi<UI_GetItems>(rewards);
        }
        UIEventManager.DispatchEvent(UIDefine.Event_ChatButtonState, true);

        // These refresh steps run on every open, and the clickable flag is reset here in case an
        // earlier jump left it false.
        TryBeginNewFuctionOpenByData();
        ClientSystem.Instance.GetSystem<System_Promote>().Notify();
        SetUiCanClick(true);
        UpdateStoryButtonState();

    }

    /// <summary>
    /// Name checks for the team-invite and shop buttons come first and return, so their jump-table
    /// entries are never used; other matches may fall through to the table lookup below.
    /// </summary>
    private void OnButtonClick(GameObject go)
    {
        if (!_canClick) return;

        string uiToJump = null;
        // The invite button is matched by its GameObject name; in a secret scene a player who is
        // not in a team only gets a tip.
        if (go.name == "button__group")
        {
            if (SceneSTable.Instance.IsSecretScene && !ClientDateBase.Instance()._GroupData.IsInTeam)
            {
                ErrorDialog.ShowTips_Language("SecretFieldUI1019");
                return;
            }
            else
            {
                UINewManager.OpenWindowWithEffect<UI_PlayerTeam>();
                return;
            }
        }

        if (go.name == "button__shop")
        {
            UINewManager.OpenWindowWithEffect<UI_Shop>();
            return;
        }


        if (go == button__main_menu.gameObject)
        {
            Tween_BottomButtonGroupAnimtion();
            return;
        }

        // The activity and secret-team cases do not return: they fall through, find no table entry
        // and end at the empty-name check.
        if (go == button__activity_close.gameObject)
        {
            Tween_ActivityGroup(false);
        }
        if (go == button__activity_open.gameObject)
        {
            Tween_ActivityGroup(true);
        }

        if (button_secreTteam != null && go == button_secreTteam.gameObject)
        {
            // The team UI is opened with the group or single secret type, depending on whether the
            // player is in a team.
            UIManager.Instance.OpenUi<UI_Team>(ClientDateBase.Instance()._GroupData.IsInTeam ? global::UI_Enum.Team_TypeEnum.GroupSecret : global::UI_Enum.Team_TypeEnum.SingleSecret);
        }

        // The map opens the city map when the player is in the main city, otherwise the world map.
        if (go == button__map.gameObject)
        {
            bool isInCity = ClientSystem.Instance.GetSystem<System_MapTransfer>().IsPlayerInMainCity();
            uiToJump = isInCity ? typeof(UI_CityMap).Name : typeof(UI_WorldMap).Name;
        }
        else
        {
            // For example the bag button gives "UI_Bag"; the story button's name is cleared when
            // DirectOpenUiStory returns false, because it has started the walk to an NPC dialog
            // instead.
            uiToJump = uiButtonTableDic.ContainsKey(go) ? uiButtonTableDic[go] : string.Empty;
            if (go == button__story.gameObject && !DirectOpenUiStory())
            {
                uiToJump = string.Empty;
            }
        }
        // Reached by every click that gets past the early returns, so such a click turns auto-play
        // off even when no UI opens.
        AuToPlay_Manager.IsAutoPlay = false;

        if (string.IsNullOrEmpty(uiToJump))
        {
            return;
        }

        UIManager.Instance.OpenUi(uiToJump);
    }

    public void UpdateAutoButton_Show()
    {
    }

    public void UpdateStoryButtonState()
    {
        // InitWindow runs first because the story images, text and finger read below are only
        // assigned in OnInitWindow.
        InitWindow();
        // Nothing changes until the story data reports IsMaxdataInit.
        if (ClientDateBase.Instance().StoryData.IsMaxdataInit)
        {
            int uiStoryNpcId = -1;
            // The flag is the negation of JudgeCanOpenUiStory: when that returns false, the NPC
            // icon and its sprite are shown, the plain story image is hidden, the finger hint may
            // show outside a guide, and the text uses the NPC key.
            bool canOpenUiStory = !ClientDateBase.Instance().StoryData.JudgeCanOpenUiStory(out uiStoryNpcId);
            uiFinger.SetGuideStory_FingerState(!GuideMan.isInGuide && canOpenUiStory);
            image_story.enabled = !canOpenUiStory;
            NpcIcon.SetActive(canOpenUiStory);
            if (canOpenUiStory)
            {
                var npcInfo = ResMan.Instance.LoadCSV_NpcInfo(uiStoryNpcId);
                Sprite npcSprite = ResMan.Instance.LoadIcon_Hero(npcInfo.NpcIcon);
                image_npc.sprite = npcSprite;
            }
            string language = canOpenUiStory ? "MainUI1034" : "MainUI1011";
            text__story.text = ResMan.Instance.LoadCSV_Language(language);
        }
    }

    /// <summary>
    /// Returns the JudgeCanOpenUiStory result; when it is false, the NPC dialog is started here as
    /// a side effect and OnButtonClick then opens nothing.
    /// </summary>
    private bool DirectOpenUiStory()
    {
        int uiStoryNpcId = -1;
        int canAnyNpcStoryId = -1;
        UI_struct.Map nodeInfo;
        bool directOpenUiStory = ClientDateBase.Instance().StoryData.JudgeCanOpenUiStory(out uiStoryNpcId, out nodeInfo, out canAnyNpcStoryId);
        if (!directOpenUiStory)
        {
            DoNpcStoryDialog(uiStoryNpcId, canAnyNpcStoryId, nodeInfo);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Walks the player to the NPC and runs the dialog, whose callback sends CS_STORY_FIGHT with the
    /// node's section and node ids. If the player is in another scene, the map transfer runs first
    /// and the dialog runs after it.
    /// </summary>
    private void DoNpcStoryDialog(int npcId, int dialogId, UI_struct.Map result)
    {
        // The dialog's completion callback sends CS_STORY_FIGHT with result.Key as section id and
        // result.Value as node id.
        Action transferThenDialog = () => { Tool_Npc.GotoAndDoDialog(npcId, 7L + npcId, dialogId, () => { var args = new CS_DuplicateFight { sectionId = result.Key, nodeId = result.Value }; Session.Send(MsgCode.CS_STORY_FIGHT, args); }); };
        if (System_MapTransfer.IsPlayerNotInNpcScence(npcId))
        {
            // The transfer id comes from the NPC's CSV row.
            int transferid = ResMan.Instance.LoadCSV_NpcInfo(npcId).TransferId;
            ClientSystem.Instance.GetSystem<System_MapTransfer>().TransferThenDoSomeThing(transferid, transferThenDialog);
        }
        else
        {
            transferThenDialog.Invoke();
        }
    }
    #endregion

    #endregion

    #endregion

    #region languge

    #region inti

    private Text Text__hero;
    private Text Text__team;
    private Text Text__bag;
    private Text Text__friend;
    private Text Text__bang;
    private Text Text__camp;
    private Text Text__inviteTeam;
    private Text Text__rank;
    private Text Text__BattleHall;
    private Text Text__herorecuit;

    private Text Text__guide;
    private Text Text__task;

    private Text Text__mail;
    private Text Text__notice;

    private Text Text__vip;
    private Text Text__Shop;
    private Text Text_welfarehall;

    /// <summary>
    /// Reads the button fields assigned in InitButtonTable, so those must be set before this runs.
    /// </summary>
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        Text__hero = button__hero.transform.Find("text__word").GetComponent<Text>();
        Text__team = button__team.transform.Find("text__word").GetComponent<Text>();
        Text__bag = button__bag.transform.Find("text__word").GetComponent<Text>();
        Text__friend = button__friend.transform.Find("text__word").GetComponent<Text>();
        Text__bang = button__army.transform.Find("text__word").GetComponent<Text>();
        Text__camp = button__camp.transform.Find("text__word").GetComponent<Text>();
        Text__inviteTeam = button__inviteTeam.transform.Find("text__word").GetComponent<Text>();
        Text__rank = button__rank.transform.Find("text__word").GetComponent<Text>();
        Text__BattleHall = button__battleHall.transform.Find("text__word").GetComponent<Text>();
        Text__herorecuit = button__heroRecuirt.transform.Find("text__word").GetComponent<Text>();

        Text__guide = button__guide.transform.Find("text__word").GetComponent<Text>();
        Text__task = button__task.transform.Find("text__word").GetComponent<Text>();

        Text__mail = button__mail.transform.Find("text__word").GetComponent<Text>();
        Text__notice = button__notice.transform.Find("text__word").GetComponent<Text>();

        Text__vip = button__vip.transform.Find("text__word").GetComponent<Text>();
        Text__Shop = button__shop.transform.Find("text__word").GetComponent<Text>();
        Text_welfarehall = button__welfarehall.transform.Find("text__word").GetComponent<Text>();
    }

    #endregion

    #region update process

    /// <summary>
    /// The story button's text is not set here; UpdateStoryButtonState chooses it from the story
    /// state.
    /// </summary>
    protected override void UpdateShowLanguage()
    {
        //主菜单
        SetLanguageImage(Text__hero, "MainUI1005");
        SetLanguageImage(Text__team, "MainUI1006");
        SetLanguageImage(Text__bag, "MainUI1007");
        SetLanguageImage(Text__friend, "MainUI1008");
        SetLanguageImage(Text__bang, "MainUI1009");
        SetLanguageImage(Text__camp, "MainUI1010");
        SetLanguageImage(Text__inviteTeam, "MainUI1001");
        SetLanguageImage(Text__rank, "MainUI1002");
        SetLanguageImage(Text__BattleHall, "MainUI1003");
        SetLanguageImage(Text__herorecuit, "MainUI1004");
        SetLanguageImage(Text__vip, "MainUI1014");
        SetLanguageImage(Text__Shop, "MainUI1015");
        SetLanguageImage(Text_welfarehall, "MainUI1016");

        SetLanguageImage(Text__mail, "MainUI1017");
        SetLanguageImage(Text__notice, "MainUI1018");

        SetLanguageImage(Text__guide, "MainUI1012");
        SetLanguageImage(Text__task, "MainUI1013");
    }

    #endregion

    #endregion

    #region UI Fuction Open And Animation
    private void TryBeginNewFuctionOpenByData()
    {
        // New-function opening is left alone while a guide is running.
        if (GuideMan.isInGuide) return;
        uiMainButton.TryBeginNewFuctionOpenByData();
    }

    public void BeginNewFuctionOpenByGuideSystem(string iconName)
    {
        uiMainButton.BeginNewFuctionOpenByGuideSystem(iconName);
    }

    public void ShowNewFuctionParticularEffect(Button _btn)
    {
        uiMainButton.ShowNewFuctionParticularEffect(_btn);
    }

    public void UpdateTaskdesState()
    {
        // The task description is shown only when the UI_Task_Main function is open.
        uiMainTaskDes.CacheGameObject.SetActive(FunctionOpenUtil.CheckFunctionCanOpen(typeof(UI_Task_Main).Name));
    }


    private RectTransform bottom_horizontalRt;
    private RectTransform bottom_verticalRt;
    private RectTransform bottom_mainMenuRt;
    private RectTransform roleinfoRT;
    private RectTransform functionBtnRT;
    private RectTransform mapRT;
    private RectTransform activityRT;
    private RectTransform talkRT;
    private RectTransform talkDesRT;
    private RectTransform systemRT;
    private RectTransform playerTeamRT;

    /// <summary>
    /// Closed and in-tween flags shared by the tweens, the guide readiness check and the promote
    /// observer; each closed flag changes only when its tween completes, so during a tween it still
    /// shows the old state.
    /// </summary>
    [SerializeField] private bool _isBottomGroupClose;
    [SerializeField] private bool _isActivityGroupClose;
    [SerializeField] private bool _isBottomGroupInTweening;
    [SerializeField] private bool _isFullBtnGroupInTweening;

    DG.Tweening.TweenCallback _callbackAfterBottomTweenDone;
    DG.Tweening.TweenCallback _callbackWhenCanReqGuideSys;

    private void Register_BottomButtonGroupAnimtion()
    {
        bottom_horizontalRt = transform.Find("FunctionButton/ButtonMask1/FunctionButton").GetComponent<RectTransform>();
        bottom_verticalRt = transform.Find("FunctionButton/ButtonMask2/FunctionButton").GetComponent<RectTransform>();
        bottom_mainMenuRt = button__main_menu.GetComponent<RectTransform>();
        roleinfoRT = transform.Find("RoleInfo").GetComponent<RectTransform>();
        functionBtnRT = transform.Find("FunctionButton").GetComponent<RectTransform>();
        mapRT = transform.Find("Map").GetComponent<RectTransform>();
        activityRT = transform.Find("ActivityEntrance").GetComponent<RectTransform>();
        talkRT = transform.Find("Talking").GetComponent<RectTransform>();
        talkDesRT = transform.Find("TaskDes").GetComponent<RectTransform>();
        systemRT = transform.Find("SystemButton").GetComponent<RectTransform>();
        playerTeamRT = transform.Find("PlayerTeam").GetComponent<RectTransform>();

        // Toggles rather than sets, so it relies on exactly one completion per started bottom
        // tween, which the in-tween guard enforces.
        _callbackAfterBottomTweenDone = new DG.Tweening.TweenCallback(() =>
        {
            _isBottomGroupInTweening = false;
            _isBottomGroupClose = !_isBottomGroupClose;
        });

        _callbackWhenCanReqGuideSys = new DG.Tweening.TweenCallback(() =>
        {
            // The guide is asked to continue only when both groups are open and no full-screen
            // slide is running.
            if (!_isBottomGroupClose && !_isActivityGroupClose && !_isFullBtnGroupInTweening) RequestGuideSystem();
        });
    }

    private void Tween_ActivityGroup(bool openActivityGroup)
    {
        // Only offsetMin.x is animated; y is held at its starting value, e.g. from (5, 12) closing
        // goes to (-420, 12) in 0.25s.
        var from = activityPanel.offsetMin;
        if (!openActivityGroup)
        {
            DOTween.To(() => from, x => activityPanel.offsetMin = new Vector2(x.x, from.y), new Vector2(-420, from.y), 0.25f).OnComplete(() =>
            {
                button__activity_close.gameObject.SetActive(false);
                button__activity_open.gameObject.SetActive(true);
                _isActivityGroupClose = true;
            });
            // The secret field panel moves down to y -45 as the strip closes and back up to y 50
            // as it opens.
            secretFieldPanel.DOAnchorPos(new Vector2(-45, -45), 0.25f);
        }
        else
        {
            secretFieldPanel.DOAnchorPos(new Vector2(-45, 50), 0.25f);
            DOTween.To(() => from, x => activityPanel.offsetMin = new Vector2(x.x, from.y), new Vector2(5, from.y), 0.25f).OnComplete(() =>
            {
                button__activity_close.gameObject.SetActive(true);
                button__activity_open.gameObject.SetActive(false);
                _isActivityGroupClose = false;
                // After opening, the guide callback may run, since the activity group now counts
                // as open.
                _callbackWhenCanReqGuideSys.Invoke();
            });
        }
    }

    private void Tween_BottomButtonGroupAnimtion()
    {
        // A second toggle while one is running is dropped.
        if (_isBottomGroupInTweening) return;
        _isBottomGroupInTweening = true;

        if (_isBottomGroupClose)
        {
            // When opening, the vertical tween flips the closed flag and then asks the guide to
            // continue.
            bottom_horizontalRt.DOAnchorPos(new Vector2(-23, 3.81f), 0.35f);
            // On completion the closed flag flips to false first, so the guide check that follows
            // sees the group as open.
            bottom_verticalRt.DOAnchorPos(new Vector2(0, 24), 0.35f).OnComplete(() => { _callbackAfterBottomTweenDone(); _callbackWhenCanReqGuideSys(); });
            bottom_mainMenuRt.DOLocalRotate(new Vector3(0, 0, 0), 0.1f);
            uiMainTalking.SetPositionHeightAfterTween(false);
            UpdateStoryButtonState();
            // 更新推荐系统
            ClientSystem.Instance.GetSystem<System_Promote>().Update(this);
        }
        else
        {
            bottom_horizontalRt.DOAnchorPos(new Vector2(650, 4), 0.35f);
            bottom_verticalRt.DOAnchorPos(new Vector2(0, -360), 0.35f).OnComplete(_callbackAfterBottomTweenDone);
            bottom_mainMenuRt.DOLocalRotate(new Vector3(0, 0, 180), 0.1f);
            ClientSystem.Instance.GetSystem<System_Promote>().Update(this);
            uiMainTalking.SetPositionHeightAfterTween(true);
            // The finger hint is hidden whenever the bottom group closes.
            uiFinger.SetGuideStory_FingerState(false);
        }
    }

    public void Tween_FullScreenButtonAnimation(bool closeUiMain, System.Action afterAnimationaction = null, float animationTime = 0.36f)
    {
        // If a full-screen slide is already running, no new one starts, but the callback still
        // runs at once.
        if (_isFullBtnGroupInTweening)
        {
            if (afterAnimationaction != null) afterAnimationaction();
            return;
        }

        _isFullBtnGroupInTweening = true;
        if (closeUiMain)
        {
            // When the HUD is inactive there is nothing to slide; the callback is only delayed by
            // the animation time plus 0.05s.
            if (!gameObject.activeSelf)
            {
                if (afterAnimationaction != null) DelayHelper.DelayDo(animationTime + 0.05f, afterAnimationaction);
                return;
            }
            // The in-tween flag is cleared by the role info tween; all parts share animationTime,
            // and the callback waits 0.05s longer, e.g. 0.36 + 0.05 = 0.41s.
            roleinfoRT.DOAnchorPos(new Vector2(0, 170), animationTime).OnComplete(() => { _isFullBtnGroupInTweening = false; });
            functionBtnRT.DOAnchorPos(new Vector2(0, -450), animationTime);
            mapRT.DOAnchorPos(new Vector2(250, 0), animationTime);
            activityRT.DOLocalMoveY(520, animationTime);
            talkRT.DOAnchorPos(new Vector2(140, -88), animationTime);
            talkDesRT.DOAnchorPos(new Vector2(250, 0), animationTime);
            systemRT.DOAnchorPos(new Vector2(6, 55), animationTime);
            playerTeamRT.DOAnchorPos(new Vector2(-146, -214), animationTime);
            if (afterAnimationaction != null) DelayHelper.DelayDo(animationTime + 0.05f, afterAnimationaction);
        }
        else
        {
            roleinfoRT.DOAnchorPos(Vector2.zero, animationTime).OnComplete(() => { _isFullBtnGroupInTweening = false; });
            functionBtnRT.DOAnchorPos(Vector2.zero, animationTime);
            mapRT.DOAnchorPos(Vector2.zero, animationTime);
            activityRT.DOLocalMoveY(320, animationTime);
            talkRT.DOAnchorPos(new Vector2(140, 75), animationTime);
            systemRT.GetComponent<RectTransform>().DOAnchorPos(new Vector2(6, -115), animationTime);
            playerTeamRT.DOAnchorPos(new Vector2(95, -214), animationTime);
            // Completion of this return tween triggers the guide-continue check.
            talkDesRT.DOAnchorPos(Vector2.zero, animationTime).OnComplete(_callbackWhenCanReqGuideSys);
        }
    }

    /// <summary>
    /// When the HUD is already hidden, the target is activated at once; otherwise HUD effects are
    /// cleared and the target is activated after the slide-out.
    /// </summary>
    public void ActiveUI_AfterTween(UI_Behaviour uiBehaviour, Action callback = null)
    {
        if (!CacheGameObject.activeSelf)
        {
            ActiveUi(uiBehaviour, callback, false);
            return;
        }
        // close all effect
        ClientSystem.Instance.GetSystem<System_UIEffect>().ClearUIMainEffect();
        Tween_FullScreenButtonAnimation(true, () => { ActiveUi(uiBehaviour, callback, false); });
    }


    /// <summary>
    /// Skips the slide-out and disables the scene main camera instead of enabling it.
    /// </summary>
    public void ActiveUi_Dicrect(UI_Behaviour uiBehaviour, Action callback = null)
    {
        ActiveUi(uiBehaviour, callback, true);
    }

    private void ActiveUi(UI_Behaviour uiBehaviour, System.Action callback, bool disableCamera)
    {
        // Clicks are re-enabled before the HUD is hidden.
        SetUiCanClick();
        if (disableCamera)
        {
            ClientSystem.Instance.GetSystem<System_UIScence>().DisableScenceMainCamera();
        }
        else
        {
            ClientSystem.Instance.GetSystem<System_UIScence>().EnableScenceMainCamera();
        }
        // Deactivating the HUD runs its disable path, which lowers the frame rate and hides chat
        // and effects.
        SetUIMainState(false);
        // 在激活ui前关闭已激活的ui
        UIManager.Instance.CloseSourceUi_AfterJumpUi(uiBehaviour);

        // The target is activated only if it is not already active and enabled, and the callback
        // runs last, after the target is active.
        if (uiBehaviour != null && !uiBehaviour.isActiveAndEnabled)
        {
            uiBehaviour.CacheGameObject.SetActive(true);
        }
        if (callback != null)
        {
            callback();
        }
    }
    #endregion
}
