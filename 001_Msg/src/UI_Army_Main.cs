/*
 * Runs the legion main window, where five toggles switch between the info, member, legion list,
 * building and apply-list panels. Each panel is shown or hidden by setting its scale to one or
 * zero. The member, list, building and apply tabs send a server request the first time they are
 * chosen after each open, and the matching reply in MsgCallBack opens the panel. Later choices
 * open the panel directly until Reset clears the flags on the next open. Reply callbacks are
 * registered once at init and two more on each open, and the exchange event listener lives from
 * UI_Awake to UI_OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using DataBaseSpace;
using ProtoBuf;
using UnityEngine.SceneManagement;
using DISTRIBUTED;
 
public class UI_Army_Main : UI_Behaviour_Language
{
    /// <summary>
    /// These request codes are sent through Session.Send by the tab handlers, and the server's
    /// replies are matched to MsgCode cases in MsgCallBack.
    /// </summary>
    private const short ReqArmyMemberInfo = 1107;
    private const short ReqArmyMemberApplyList = 1110;
    private const short ReqArmyList = 1111;
    private const short ReqArmyBuildingInfo = 1140;

    private Toggle toggle__armyInfo;
    private Toggle toggle__armyMember;
    private Toggle toggle__armyList;
    private Toggle toggle__armyBuilding;
    private Toggle toggle__armyMemberApply;
    private Button button__close;
    private Text text__army_name;
    private UI_Army_Info _armyInfo;
    private UI_Army_Member _armyMember;
    private UI_Army_MemberApply _armyMemberApply;
    private UI_Army_ArmyList _armyArmyList;
    private UI_Army_Building _armyMain_Building;
    private UI_Army_FunctionGroup _armyFunctionGroup;
    private UI_Army_HelpExchange _helpExchange;
    private UI_Army_MemberOperater_PopPanel _armyMemberRelationPopPanel;
    private UI_Army_Building_Function _armyBuilding_Function;

    /// <summary>
    /// Each flag is set once its tab's request has been sent since the last open, so that tab opens
    /// its panel directly instead of asking again. Reset clears all four flags, and
    /// S_LEGION_REQ_NOTICE clears the apply flag.
    /// </summary>
    private bool bool__member;
    private bool bool__armyList;
    private bool bool__armyBuilding;
    private bool bool__memeberApply;

    /// <summary>
    /// These language helpers on the five toggles are fetched in OnInitLanguageComponent and then
    /// set each toggle's label image in UpdateShowLanguage.
    /// </summary>
    private UIClient__Tool_ToggleController info__ClientToolToggleController;
    private UIClient__Tool_ToggleController member__ClientToolToggleController;
    private UIClient__Tool_ToggleController armylist__ClientToolToggleController;
    private UIClient__Tool_ToggleController buliding__ClientToolToggleController;
    private UIClient__Tool_ToggleController memberApply__ClientToolToggleController;

    /// <summary>
    /// Gives read access to the info panel, which OnCloseWindow clears and the donate, help, red
    /// pack and handle-event replies refresh.
    /// </summary>
    public UI_Army_Info ArmyInfo
    {
        get
        {
            return _armyInfo;
        }
    }

    protected override void OnInitWindow()
    {
        isAutoEnable = false;
  
        toggle__armyInfo = transform.Find("Toggle_group/toggle__armyInfo").GetComponent<Toggle>();
        toggle__armyMember = transform.Find("Toggle_group/toggle__armyMember").GetComponent<Toggle>();
        toggle__armyList = transform.Find("Toggle_group/toggle__armyList").GetComponent<Toggle>();
        toggle__armyBuilding = transform.Find("Toggle_group/toggle__armyBuilding").GetComponent<Toggle>();
        toggle__armyMemberApply = transform.Find("Toggle_group/toggle__armyMemberApply").GetComponent<Toggle>();

        button__close = transform.Find("button__close").GetComponent<Button>();
        // Every click on the close button goes to Onclick, which closes this window.
        UGUI_EventListener.Get(button__close.gameObject).onClick = Onclick;

        text__army_name = transform.Find("Title/text__title").GetComponent<Text>();

        _armyInfo = transform.Find("Info").GetComponent<UI_Army_Info>();
        _armyMember = transform.Find("MemberList").GetComponent<UI_Army_Member>();
        _armyMemberApply = transform.Find("MemberApplyList").GetComponent<UI_Army_MemberApply>();
        _armyArmyList = transform.Find("ArmyList").GetComponent<UI_Army_ArmyList>();
        _armyMain_Building = transform.Find("ArmyBuilding").GetComponent<UI_Army_Building>();
        // The building and member panels get a reference back to this window so they can call into
        // it.
        _armyMain_Building.SetUiArmy(this);
        _armyMember.SetUiArmy(this);
        _helpExchange = transform.Find("Exchange").GetComponent<UI_Army_HelpExchange>();       

        // Each listener shows or hides its panel, and when its toggle turns on it either opens the
        // panel or requests the panel's data.
        toggle__armyInfo.onValueChanged.AddListener(armyinfo_OnValueChanged);
        toggle__armyMember.onValueChanged.AddListener(armymember_OnValueChanged);
        toggle__armyList.onValueChanged.AddListener(armyList_OnValueChanged);
        toggle__armyBuilding.onValueChanged.AddListener(armyBulid_OnValueChanged);
        toggle__armyMemberApply.onValueChanged.AddListener(armymemberApply_OnValueChanged);

        _armyMemberRelationPopPanel =transform.Find("RoleRelation").GetComponent<UI_Army_MemberOperater_PopPanel>();
        _armyFunctionGroup = transform.Find("ButtonGroup").GetComponent<UI_Army_FunctionGroup>();
        // Most reply callbacks are registered here, once per init rather than on every open.
        InitServerCallBack();
    }
    protected override void OnOpenWindow(params object[] objects)
    {
        // Reset runs first so the window starts on the info tab with all request flags cleared
        // before anything else is shown.
        Reset();

        // An open join window is closed before this one is shown.
        if (UIManager.Instance.IsUiActivity<UI_JoinArmy>())
            UIManager.Instance.CloseUi<UI_JoinArmy>(true, true);
        
        text__army_name.text = ClientDateBase.Instance().ArmyData.ArmyName;
        //添加消息的注冊
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_RANK_INFO, this);
        // This code and SC_RANK_INFO just before it are registered on every open, unlike the codes
        // in InitServerCallBack.
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_LIST, this);
        Logic_Main.Ui_main.ActiveUI_AfterTween(this);
    }
    protected override void OnCloseWindow(bool canDeactive = true)
    {
        base.OnCloseWindow(canDeactive);
        // Hides the member pop-up and clears the info panel when the window closes.
        ResetPopPanel();
        ArmyInfo.Clear();
    }
    protected override void UI_Awake()
    {
        base.UI_Awake();
        // The exchange listener is added here and removed in UI_OnDestroy, so PopExchange can run
        // at any time between those two calls, whether or not the window is open.
        UIEventManager.AddListener(UIDefine.Event_ArmyHelpExchange, PopExchange);
    }
    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        UIEventManager.RemoveListener(UIDefine.Event_ArmyHelpExchange, PopExchange);
    }

    /// <summary>
    /// 开启界面时候往服务器发送受到信息界面开启和申请事件需要消息的回调注冊
    /// </summary>
    void InitServerCallBack()
    {
        #region 添加了各种消息回调显示信息

        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_MEMBER_INFO, this);//_armyMember 开启
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_LEAVE, this);//军队解散被退出
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_KICK_MEMBER, this);//_armyMember 更新
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_APPLY, this);//审批申请通过
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_APPLY_ALLOW, this);//_armyMemberApply 更新 最高层推荐
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_APPLY_REFUSE, this);//_armyMemberApply 更新 非最高层推荐
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_DONATE, this);//军团元宝红包捐赠
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_HELP, this);//求助成功
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_RED_PACK, this);//发红包成功
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_HANDLE_EVENT, this);//抢红包成功
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_BUILDING_INFO, this);//打开军团建筑
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_BUILDING_POS, this);//建筑升级
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_BUILDING_UP, this);//军建降级
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.SC_LEGION_APPLY_INFO, this);
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.S_LEGION_REQ_NOTICE, this);//操作成功
        SingletonGeneric<MsgManager>.Instance.AddMsgCallBack(MsgCode.S_LEGION_KICK_NOTICE, this);//军领被解散
        #endregion
    }


    void Reset()
    {
        // Sound is switched off while the toggles are set by code, so any handler these calls
        // trigger skips the click sound. It is switched back on afterwards.
        canPlaySound = false;
        // Only the info toggle is left on, which matches the state OnInitLanguageComponent gives
        // the toggle controllers.
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__armyInfo, true);
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__armyList, false);
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__armyMember, false);
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__armyMemberApply, false);
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__armyBuilding, false);
        _armyFunctionGroup.CloseWindow(false,false);
        _armyInfo.TryCloseExitPanel();
        canPlaySound = true;

        #region 请求回调标记
        // Clearing the flags makes each data tab send a fresh request the first time it is chosen
        // after this open.
        bool__member = false;
        bool__armyList = false;
        bool__armyBuilding = false;
        bool__memeberApply=false;
        #endregion


    }
    void Onclick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            UIManager.Instance.CloseUi<UI_Army_Main>();
        }
    }
    void armyinfo_OnValueChanged(bool arg0)
    {

        // The info panel and the function button group are always shown and hidden together.
        SetScale(_armyInfo.CacheGameObject, arg0);
        SetScale(_armyFunctionGroup.CacheGameObject, arg0);
        if (arg0)
        {
            // Choosing any tab closes the member pop-up first.
            ResetPopPanel();
            if (canPlaySound)
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            _armyInfo.OpenWindow();
        }
    }
    void armymember_OnValueChanged(bool arg0)
    {
        SetScale(_armyMember.CacheGameObject, arg0);
        if (arg0)
        {
            ResetPopPanel();
            if (canPlaySound)
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            // On the first choice after an open, a loading indicator is shown and the request is
            // sent, and the SC_LEGION_MEMBER_INFO reply then opens the panel. Later choices open
            // the panel at once without another request.
            if (!bool__member)
            {
                Session.ShowSmallLoading__WhenSendRequestToSever();
                Session.Send(ReqArmyMemberInfo);
                bool__member = true;
            }
            else
            {
                _armyMember.OpenWindow();
            }
        }
    }
    void armyList_OnValueChanged(bool arg0)
    {
        SetScale(_armyArmyList.CacheGameObject, arg0);
        if (arg0)
        {
            ResetPopPanel();
            if (canPlaySound)
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            // The legion list uses the same pattern, but its SC_LEGION_LIST reply opens the panel
            // only if this toggle is still on.
            if (!bool__armyList)
            {
                Session.ShowSmallLoading__WhenSendRequestToSever();
                Session.Send(ReqArmyList);
                bool__armyList = true;
            }
            else
            {
                _armyArmyList.OpenWindow();
            }
        }
    }
    void armyBulid_OnValueChanged(bool arg0)
    {
        SetScale(_armyMain_Building.CacheGameObject, arg0);
        if (arg0)
        {
            ResetPopPanel();
            if (canPlaySound)
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            // The -1140 reply opens the panel if this toggle is still on. Later opens find the flag
            // set, so the handler opens the panel instead of sending another request.
            if (!bool__armyBuilding)
            {
                Session.ShowSmallLoading__WhenSendRequestToSever();
                Session.Send(ReqArmyBuildingInfo);
                bool__armyBuilding = true;
            }
            else
            {
                _armyMain_Building.OpenWindow();
            }
        }

    }
    void armymemberApply_OnValueChanged(bool arg0)
    {
        SetScale(_armyMemberApply.CacheGameObject, arg0);
        if (arg0)
        {
			if (canPlaySound)
				AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            ResetPopPanel();
            // S_LEGION_REQ_NOTICE also clears this flag, so after that notice the next choice of
            // this tab requests the apply list again.
            if (!bool__memeberApply)
            {
                Session.ShowSmallLoading__WhenSendRequestToSever();
                Session.Send(ReqArmyMemberApplyList);
                bool__memeberApply = true;
            }
            else
            {
                _armyMemberApply.OpenWindow();
            }
        }
    }

    /// <summary>
    /// Panels are hidden with a zero scale instead of being deactivated, so their GameObjects stay
    /// active while another tab is shown.
    /// </summary>
    void SetScale(GameObject go, bool arg)
    {
        if (arg)
        {
            go.transform.localScale = Vector3.one;
        }
        else
        {
            go.transform.localScale = Vector3.zero;
        }
    }
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        // Each toggle's controller is fetched and given its starting state, with only the info tab
        // on, the same state Reset sets on the toggles.
        info__ClientToolToggleController = toggle__armyInfo.GetComponent<UIClient__Tool_ToggleController>();
        member__ClientToolToggleController = toggle__armyMember.GetComponent<UIClient__Tool_ToggleController>();
        armylist__ClientToolToggleController = toggle__armyList.GetComponent<UIClient__Tool_ToggleController>();
        buliding__ClientToolToggleController = toggle__armyBuilding.GetComponent<UIClient__Tool_ToggleController>();
        memberApply__ClientToolToggleController = toggle__armyMemberApply.GetComponent<UIClient__Tool_ToggleController>();
        info__ClientToolToggleController.OnValueChanged(true);
        member__ClientToolToggleController.OnValueChanged(false);
        armylist__ClientToolToggleController.OnValueChanged(false);
        buliding__ClientToolToggleController.OnValueChanged(false);
        memberApply__ClientToolToggleController.OnValueChanged(false);
    }
    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // The same key is passed for both states, so each toggle shows the same label whether it
        // is on or off.
        info__ClientToolToggleController.SetLanguageToggleImage__UpdateShow("ArmyUI1009", "ArmyUI1009");
        member__ClientToolToggleController.SetLanguageToggleImage__UpdateShow("ArmyUI1010", "ArmyUI1010");
        armylist__ClientToolToggleController.SetLanguageToggleImage__UpdateShow("ArmyUI1005", "ArmyUI1005");
        buliding__ClientToolToggleController.SetLanguageToggleImage__UpdateShow("ArmyUI1011", "ArmyUI1011");
        memberApply__ClientToolToggleController.SetLanguageToggleImage__UpdateShow("ArmyUI1046", "ArmyUI1046");       
    }

    #region 弹窗组件弹出和数据传送方法
    /// <summary>
    /// 军团建筑操作界面弹出
    /// </summary>
    public void Pop__BulidingFunctionPanel(int bulidtype)
    {       
        // On the first call the panel is loaded asynchronously, and the callback stores it and
        // opens it with the given building type. Later calls reuse the stored panel and open it
        // directly.
        if (_armyBuilding_Function == null)
        {        
            SingletonGeneric<ResMan>.Instance.AddUIAsync("UI_Army_BuildingFunction",transform, (creatarmy) => {
                _armyBuilding_Function = creatarmy.GetComponent<UI_Army_Building_Function>();
                _armyBuilding_Function.OpenWindow(bulidtype);
            }); 
        }
        else
        {
            _armyBuilding_Function.OpenWindow(bulidtype);
        }
    }
    /// <summary>
    /// 角色操作界面弹出
    /// </summary>
    public void Pop__RoleRelationPanel(ArmyMemeberData data, Transform trans)
    {
        // The pop-up is opened for the given member at the world position of the passed transform.
        _armyMemberRelationPopPanel.OpenWindow(data, trans.position);
    }
    /// <summary>
    /// 重置关系界面
    /// </summary>
    public void ResetPopPanel()
    {
        // Hides the pop-up by deactivating its object.
        _armyMemberRelationPopPanel.gameObject.SetActive(false);       
    }
    /// <summary>
    /// 界面开启军团交换界面
    /// </summary>
    void PopExchange(object obj)
    {
        // The event's argument is passed unchanged to the exchange panel.
        _helpExchange.OpenWindow(obj);
    }
    #endregion


    public override void MsgCallBack(Packet pack)
    {
        // Replies are dispatched on the packet code, and any code not listed falls to default and
        // is ignored.
        short code = pack.Code;
        switch (code)
        {
            // The member and apply-list open replies show their panel without checking the toggle,
            // while the update replies below refresh a panel only when its toggle is on.
            case MsgCode.SC_LEGION_MEMBER_INFO:    //_armyMember 开启
                _armyMember.OpenWindow();
                break;
            case MsgCode.SC_LEGION_APPLY_INFO:    //_armyMemberApply 开启
                _armyMemberApply.OpenWindow();
                break;
            // Leaving the legion closes the whole window, and so does the disband notice further
            // down.
            case MsgCode.SC_LEGION_LEAVE:     //军队解散被退出
                UIManager.Instance.CloseUi<UI_Army_Main>();
                break;
            case MsgCode.SC_LEGION_KICK_MEMBER:     //_armyMember 更新
                if (toggle__armyMember.isOn)
                    _armyMember.OpenWindow();
                break;
            case MsgCode.SC_LEGION_LIST:    //_armyList 更新
                if (toggle__armyList.isOn)
                    _armyArmyList.OpenWindow();
                break;
            case MsgCode.SC_LEGION_APPLY_ALLOW:    //_armyMemberApply 更新
                if (toggle__armyMemberApply.isOn)
                    _armyMemberApply.OpenWindow();
                break;
            case MsgCode.SC_LEGION_APPLY_REFUSE:    //_armyMemberApply 更新 普通成员
                if (toggle__armyMemberApply.isOn)
                    _armyMemberApply.OpenWindow();
                break;
            // A donate reply refreshes the info panel, reopens the donate panel with its effect
            // and plays the donate sound.
            case MsgCode.SC_LEGION_DONATE:    //军团捐赠成功
                ArmyInfo.UpdateInfo();
                _armyFunctionGroup.ArmyDonate.OpenWindow();
                _armyFunctionGroup.ArmyDonate.ShowEffect();
                AudioManager.Instance.Play__Sound(MusicEnum.ArmyDonate);
                break;
            // The help, red pack and handle-event replies all refresh the info panel. Help also
            // passes the reply to the help panel, and help and red pack each play their own sound.
            case MsgCode.SC_LEGION_HELP:  //军团求助成功
                ArmyInfo.UpdateInfo();
                _armyFunctionGroup.ArmyHelp.MsgCallBack();
                AudioManager.Instance.Play__Sound(MusicEnum.ArmyHelp);
                break;
            case MsgCode.SC_LEGION_RED_PACK:  //军团发红包成功
                ArmyInfo.UpdateInfo();
                AudioManager.Instance.Play__Sound(MusicEnum.ArmyRed);
                break;
            case MsgCode.SC_LEGION_HANDLE_EVENT:  //军团抢红包成功
                ArmyInfo.UpdateInfo();
                break;
            case MsgCode.SC_LEGION_BUILDING_INFO:  //军团建筑信息
                // If the building function panel is open, only that panel is refreshed. Otherwise
                // the building tab is opened if its toggle is still on.
                if (_armyBuilding_Function != null && _armyBuilding_Function.isActiveAndEnabled)
                {
                    Pop__BulidingFunctionPanel(_armyMain_Building.BulidingType);
                }
                else if (toggle__armyBuilding.isOn)
                {
                    _armyMain_Building.OpenWindow();
                }
                    break;
            // An upgrade reply refreshes the building function panel for the current building
            // type, loading it first if it was never created, and then calls JudgePromote. A
            // downgrade reply does the same refresh without that call.
            case MsgCode.SC_LEGION_BUILDING_POS:  //军团建筑升级
                Pop__BulidingFunctionPanel(_armyMain_Building.BulidingType);               
                _armyMain_Building.JudgePromote();
                break;
            case MsgCode.SC_LEGION_BUILDING_UP:  //军团建筑降级
                Pop__BulidingFunctionPanel(_armyMain_Building.BulidingType);
                break;
            // Clearing the apply flag makes the next choice of the apply tab request the list
            // again instead of showing the list already held.
            case MsgCode.S_LEGION_REQ_NOTICE:  //提拔操作成功
                bool__memeberApply = false;
                break;
            case MsgCode.S_LEGION_KICK_NOTICE:  //军团被解散
                UIManager.Instance.CloseUi<UI_Army_Main>();
                break;
            // SC_RANK_INFO, registered in OnOpenWindow, is handed to the function group's
            // OpenArmyRed.
            case MsgCode.SC_RANK_INFO:
                _armyFunctionGroup.OpenArmyRed();
                break;
            default:
                break;
        }
    }
}
