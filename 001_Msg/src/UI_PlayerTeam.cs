/*
 * Drives the team window, which has three tabs: my team, other teams and join requests, all drawn
 * from the shared group data in ClientDateBase. OnOpenWindow picks the current target and then
 * calls updateDisplay, which rebuilds the target menu and all three lists. The group-data events
 * (my team, scene team list, apply list) each redraw only their own section. Button and list
 * clicks send team requests through Session. The field applyTeamList remembers the teams applied
 * to since the window last opened, so their rows keep an "applied" label.
 */
using UnityEngine;
using System.Collections.Generic;
using DataBaseSpace;
using UnityEngine.UI;
using Msg;
public class UI_PlayerTeam : UIWindow {
    [SerializeField] HMTab mTeamTab;
    [SerializeField] Text mMyTeamTarget;
    [SerializeField] GameObject mChangeTeamTargetBtn;
    [SerializeField] GameObject mCreateTeamBtn;

    /// 我的队伍
    [SerializeField] HMUIGroup mMyTeamList;
    [SerializeField] GameObject mMyTeamNone;

    /// 其他队伍
    [SerializeField] HMTree mOtherTeamMenu;
    [SerializeField] GameObject mOtherTeamNone;
    [SerializeField] HMScrollView mOtherTeamScrollView;

    /// 申请列表
    [SerializeField] HMScrollView mApplyTeamScrollView;
    [SerializeField] GameObject mApplyGO;
    [SerializeField] GameObject mApplyNone;

    /// <summary>
    /// Current team target. It sets the "my team" title, the instance id sent when creating a team,
    /// and the starting selection of the change-target window. In a team it follows the team's
    /// type; outside a team the player sets it directly.
    /// </summary>
    TeamTargetInfo mSelectTargetInfo;

    /// <summary>
    /// Ids of the teams applied to from this window. OnOpenWindow clears it, so each opening starts
    /// with every team shown as not yet applied.
    /// </summary>
    List<int> applyTeamList = new List<int>();
    protected override void OnInitWindow()
    {
    }
    protected override void OnRegistWindow()
    {
        mTeamTab.actionSelectChange = tabHandler;
        UGUI_EventListener.Get(mChangeTeamTargetBtn).onClick = OnBtnClick;
        UGUI_EventListener.Get(mCreateTeamBtn).onClick = OnBtnClick;
        ClientDateBase.Instance()._GroupData.AddListener(GroupData.CustomEvent_MyTeamListChange, OnMyTeamChange);
        ClientDateBase.Instance()._GroupData.AddListener(GroupData.CustomEvent_SceneTeamListChange, OnTeamListChange);
        ClientDateBase.Instance()._GroupData.AddListener(GroupData.CustomEvent_ApplyListChange, OnApplyListChange);
        mMyTeamList.OnClick = OnMyTeamGroupClick;
        mOtherTeamMenu.OnSelectChange = OnMenuSelectChange;
        mOtherTeamScrollView.actionElementClick = OnApplyOtherTeamClick;
        mApplyTeamScrollView.actionElementClick = OnApplyEleClick;
    }
    protected override void OnUnRegistWindow()
    {
        mTeamTab.actionSelectChange = null;
        UGUI_EventListener.Get(mChangeTeamTargetBtn).onClick = null;
        UGUI_EventListener.Get(mCreateTeamBtn).onClick = null;
        ClientDateBase.Instance()._GroupData.RemoveListener(GroupData.CustomEvent_MyTeamListChange, OnMyTeamChange);
        ClientDateBase.Instance()._GroupData.RemoveListener(GroupData.CustomEvent_SceneTeamListChange, OnTeamListChange);
        ClientDateBase.Instance()._GroupData.RemoveListener(GroupData.CustomEvent_ApplyListChange, OnApplyListChange);
        mMyTeamList.OnClick = null;
        mOtherTeamMenu.OnSelectChange = null;
        mOtherTeamScrollView.actionElementClick = null;
        mApplyTeamScrollView.actionElementClick = null;
    }
    /// <summary>
    /// mSelectTargetInfo must be set before updateDisplay, because updateTargetName reads it.
    /// </summary>
    protected override void OnOpenWindow()
    {
        mTeamTab.currentIndex = 0;
        applyTeamList.Clear();
        if (ClientDateBase.Instance()._GroupData.IsInTeam)
        {
            mSelectTargetInfo = ClientDateBase.Instance()._GroupData.GetTeamTargetInfo(ClientDateBase.Instance()._GroupData.GetMyTeam().teamType);
        }
        else
        {
            // Outside a team, the default target is the first instance of the first row of
            // TeamFightCTable.
            TeamFightCTable table = SingletonGeneric<LoaderManager>.Instance.GetTable<TeamFightCTable>();
            int instanceId = table.GetAll()[0].instanceList[0];
            mSelectTargetInfo = ClientDateBase.Instance()._GroupData.GetTeamTargetInfo(instanceId);
        }
        updateDisplay();
    }
    /// <summary>
    /// The menu must be filled and selected before updateOtherTeamGroup runs, because that method
    /// reads mOtherTeamMenu.selectNode.
    /// </summary>
    void updateDisplay()
    {
        TreeNodeProvider data = ClientDateBase.Instance()._GroupData.GetTargetInitMenuData();

        // Adds a synthetic top menu entry, labelled with TeamLanguage017, whose parameter is a new
        // TeamTargetInfo. The path {0, 0} then selects the first item under that new entry.
        TeamTargetInfo allTeamInfo = new TeamTargetInfo();
        data.AddAtIndex(0,new TreeNodeProvider(new NodeData(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("TeamLanguage017"),allTeamInfo)));

        data.SelectItem(new int[]{ 0, 0 });
        mOtherTeamMenu.SetData(data);
        updateMyTeamState();
        updateOtherTeamGroup();
        updateApplyList();
    }
    /// <summary>
    /// 更新其它小队列表
    /// </summary>
    void updateOtherTeamGroup()
    {
        // The selected menu node's parameter is the TeamTargetInfo that filters the list by
        // instanceId.
        TeamTargetInfo info = (TeamTargetInfo)mOtherTeamMenu.selectNode.GetNodeData().param;
        List<HMDataProvider> dataList = new List<HMDataProvider>();
        List<Team_GroupInfo> groupList = ClientDateBase.Instance()._GroupData.GetTeamList(info.instanceId);
        for (int i = 0, count = groupList == null ? 0 : groupList.Count; i < count;i ++)
        {
            Team_GroupInfo groupInfo = groupList[i];
            // The player's own team is left out of the "other teams" list.
            if (ClientDateBase.Instance()._GroupData.IsInTeam && groupInfo.teamId == ClientDateBase.Instance()._GroupData.GetMyTeam().teamId)
            {
                continue;
            }
            HMDataProvider data = new HMDataProvider(groupInfo);
            // Each row shows the icon, level, name and legion of the first member in
            // TeamGroupInfoList.
            Personal_GroupInfo tempInfo = groupInfo.TeamGroupInfoList[0];
            TeamTargetInfo targetInfo = ClientDateBase.Instance()._GroupData.GetTeamTargetInfo(groupInfo.teamType);
            // Row items by index: 0 icon, 1 level, 2 name, 3 legion, 4 instance name, 5 level
            // limit, 6 None, 7 apply label, 8 member count. OnApplyOtherTeamClick rewrites index 7
            // in place.
            data.Add(GamePathUtil.GetHeroIconPath(tempInfo.Icon));
            data.Add("Lv." + tempInfo.Level);
            data.Add(tempInfo.Name);
            data.Add(tempInfo.legionName);
            data.Add(SingletonGeneric<ResMan>.Instance.LoadCSV_Language(targetInfo.instanceName));
            data.Add("> Lv." + targetInfo.instatnceRestrictLv);
            data.Add(HMDataProviderEnum.None);
            // Teams already in applyTeamList show TeamLanguage028; all others show
            // TeamLanguage018.
            data.Add(applyTeamList.IndexOf(groupInfo.teamId) != -1 ? SingletonGeneric<ResMan>.Instance.LoadCSV_Language("TeamLanguage028") : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("TeamLanguage018"));           
            data.Add(groupInfo.TeamGroupInfoList.Count);
            dataList.Add(data);
        }
        mOtherTeamScrollView.SetDataList(dataList);
        mOtherTeamScrollView.ResetPosition();
        mOtherTeamNone.SetActive(dataList.Count == 0);
    }
    void updateApplyList()
    {
        Dictionary<int, Personal_GroupInfo> applyList = ClientDateBase.Instance()._GroupData.GetApplyList();
        List<HMDataProvider> dataList = new List<HMDataProvider>();
        foreach (KeyValuePair<int, Personal_GroupInfo> kvp in applyList)
        {
            Personal_GroupInfo info = kvp.Value;
            HMDataProvider data = new HMDataProvider(info);
            data.Add(GamePathUtil.GetHeroIconPath(info.Icon));
            data.Add("Lv." + info.Level);
            data.Add(info.Name);
            data.Add(info.legionName);
            data.Add(HMDataProviderEnum.VisibleTrue);
            data.Add(info.fightValue);
            dataList.Add(data);
        }
        mApplyTeamScrollView.SetDataList(dataList);
        mApplyTeamScrollView.ResetPosition();
        // The list container and the empty placeholder switch on the same count, so only one of
        // them is visible.
        mApplyGO.SetActive(applyList.Count > 0);
        mApplyNone.SetActive(applyList.Count == 0);
    }
    /// <summary>
    /// 更新队伍信息板
    /// </summary>
    void updateMyTeamList()
    {
        HMDataProvider data = new HMDataProvider();
        List<Personal_GroupInfo> groupList = ClientDateBase.Instance()._GroupData.GetMyTeam().TeamGroupInfoList;
        // The panel always has three slots. For example, with two members, slots 0 and 1 show
        // players and slot 2 becomes an empty slot.
        for (int i = 0; i < 3;i ++)
        {
            Personal_GroupInfo tempInfo = groupList.Count > i ? groupList[i] : null;
            HMDataProvider tempData =  new HMDataProvider(tempInfo);
            if (tempInfo != null)
            {
                HMDataProviderEnum canInvite;
                HMDataProviderEnum canDo;
                // On the player's own slot, only the invite control shows. On another member's
                // slot, the action control shows only when the player is team leader.
                if (tempInfo.RoleId == SceneSTable.Instance.SelfVO.playerId)
                {
                    canInvite = HMDataProviderEnum.VisibleTrue;
                    canDo = HMDataProviderEnum.VisibleFalse;
                }
                else
                {
                    canInvite = HMDataProviderEnum.VisibleFalse;
                    canDo = ClientDateBase.Instance()._GroupData.IsTeamLeader ? HMDataProviderEnum.VisibleTrue : HMDataProviderEnum.VisibleFalse;
                }
                // Slot items by index: 0 None, 1 icon, 2 name, 3 text, 4 invite visibility, 5
                // extra control visibility, 6 member-action visibility.
                tempData.Add(HMDataProviderEnum.None);
                tempData.Add(tempInfo.Icon);
                tempData.Add(tempInfo.Name);                
                tempData.Add(string.Empty);
                tempData.Add(canInvite);
                tempData.Add(HMDataProviderEnum.VisibleFalse);
                tempData.Add(canDo);
            }
            else
            {
                tempData.Add(HMDataProviderEnum.None);
                // An empty slot has icon -1, no name and the TeamLanguage027 text, and only the
                // index-5 control is visible.
                tempData.Add(-1);
                tempData.Add(string.Empty);
                tempData.Add(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("TeamLanguage027"));
                tempData.Add(HMDataProviderEnum.VisibleFalse);
                tempData.Add(HMDataProviderEnum.VisibleTrue);
                tempData.Add(HMDataProviderEnum.VisibleFalse);
            }
            data.Add(tempData);
        }
        mMyTeamList.SetData(data);
    }
    /// <summary>
    /// Shows either the member panel or the create button with its empty placeholder. In both cases
    /// it then refreshes the target title.
    /// </summary>
    void updateMyTeamState()
    {
        if (ClientDateBase.Instance()._GroupData.IsInTeam)
        {
            mCreateTeamBtn.gameObject.SetActive(false);
            mMyTeamList.gameObject.SetActive(true);
            mMyTeamNone.SetActive(false);
            updateMyTeamList();
        }
        else
        {
            mCreateTeamBtn.gameObject.SetActive(true);
            mMyTeamList.gameObject.SetActive(false);
            mMyTeamNone.SetActive(true);
        }
        updateTargetName();
    }
    void updateTargetName()
    {
        mMyTeamTarget.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(mSelectTargetInfo.bigTitleName,false,true) + " " + SingletonGeneric<ResMan>.Instance.LoadCSV_Language(mSelectTargetInfo.difficultyName,false,true);
    }
    void OnMyTeamChange(object _param)
    {
        // While in a team, any change to my team resyncs the shown target to the team's type before redrawing.
        if (ClientDateBase.Instance()._GroupData.IsInTeam)
        {
            // Reloads the target so that the title matches the team's type.
            mSelectTargetInfo = ClientDateBase.Instance()._GroupData.GetTeamTargetInfo(ClientDateBase.Instance()._GroupData.GetMyTeam().teamType);
        }
        updateMyTeamState();
    }
    void OnTeamListChange(object _param)
    {
        updateOtherTeamGroup();
    }
    void OnApplyListChange(object _param)
    {
        updateApplyList();
    }
    void OnBtnClick(GameObject go)
    {
        if (go == mCreateTeamBtn)
        {
            CS_CreateTeam body = new CS_CreateTeam();
            body.type = mSelectTargetInfo.instanceId;
            Session.Send(MsgCode.CS_CREATETEAM_REQ, body);
        }
        else if(go == mChangeTeamTargetBtn)
        {
            // Runs when the change-target window confirms. A leader sends a request to change the
            // team type and waits for the server; a non-leader only sees a tip. Outside a team,
            // the new target is stored locally and shown at once.
            System.Action<TeamTargetInfo> action = delegate(TeamTargetInfo _param)
            {
                TeamTargetInfo info = _param;
                if (ClientDateBase.Instance()._GroupData.IsInTeam)
                {
                    if (ClientDateBase.Instance()._GroupData.IsTeamLeader)
                    {
                        CS_ChangeTeamType body = new CS_ChangeTeamType();
                        body.type = info.instanceId;
                        Session.Send(MsgCode.CS_TEAM_CHANGE_TYPE, body);
                    }
                    else
                    {
                        ErrorDialog.ShowTips_Language("TeamLanguage026");
                    }
                }
                else
                {
                    mSelectTargetInfo = info;
                    updateTargetName();
                }
            };
            // The current target goes in as the preselected entry, together with the callback
            // above.
            UINewManager.OpenWindow<UI_PlayerTeam_ChangeTarget>(mSelectTargetInfo,action);
        }
    }
    void OnMyTeamGroupClick(GameObject go,object _param)
    {
        int index = mMyTeamList.GetIndex(go);
        HMDataProvider data = (HMDataProvider)_param;
        Personal_GroupInfo info = (Personal_GroupInfo)data.SelfData;
        // The action is chosen by the name of the clicked child object in the slot. info is null
        // for empty slots, and the "check" branch tests for that.
        if (go.name == "d_button__invite")
        {
            UINewManager.OpenWindow<UI_PlayerTeam_Invite>();
        }
        else if (go.name == "d_button__fire")
        {
            CS_TeamChange body = new CS_TeamChange();
            body.targetId = info.RoleId;
            // Sends the clicked member's RoleId with the captain-change message.
            Session.Send(MsgCode.CS_TEAM_CHANGE_CAPTAIN, body);
        }
        else if (go.name == "d_button__leave")
        {
            Session.Send(MsgCode.CS_TEAM_EXIT, null);
        }
        else if (go.name == "d_button__check" && info != null)
        {
            PlayerVO playerVo = SceneSTable.Instance.Get(info.RoleId);
            if (playerVo != null)
            {
                UINewManager.OpenWindow<UI_RoleInfo>(playerVo);
            }
        }
    }
    void tabHandler(int index,object _param)
    {
        // Tab 1 asks the server for teams of the selected target. The reply is not handled here;
        // the list is redrawn by OnTeamListChange. Tab 2 only redraws from the cached apply list.
        if (index == 1)
        {
            TeamTargetInfo targetInfo = (TeamTargetInfo)mOtherTeamMenu.selectNode.GetNodeData().param;
            CS_TeamList body = new CS_TeamList();
            body.type = targetInfo.instanceId;
            Session.Send(MsgCode.CS_TEAM_LIST, body);
        }
        else if (index == 2)
        {
            updateApplyList();
        }
    }
    void OnMenuSelectChange(HMTreeNode node,object _param)
    {
        TeamTargetInfo info = (TeamTargetInfo)mOtherTeamMenu.selectNode.GetNodeData().param;
        // A new team list is requested only when the selected instanceId is zero or less. Every
        // other selection is redrawn only from cached data.
        if (info.instanceId <= 0)
        {
            CS_TeamList body = new CS_TeamList();
            body.type = info.instanceId;
            Session.Send(MsgCode.CS_TEAM_LIST, body);
        }
        updateOtherTeamGroup();
    }
    void OnApplyOtherTeamClick(GameObject go,object _data)
    {
        // Applications are ignored while the player is already in a team.
        if (ClientDateBase.Instance()._GroupData.IsInTeam)
        {
            return;
        }
        HMDataProvider data = (HMDataProvider)_data;
        Team_GroupInfo info = (Team_GroupInfo)data.SelfData;
        // Each team takes one application per window opening. The row's label (index 7) changes to
        // TeamLanguage028 right away, before any server reply.
        if (applyTeamList.IndexOf(info.teamId) == -1)
        {
            applyTeamList.Add(info.teamId);
            data.SetItemAt(7, SingletonGeneric<ResMan>.Instance.LoadCSV_Language("TeamLanguage028"));
            mOtherTeamScrollView.RefreshData();
            CS_TeamApply body = new CS_TeamApply();
            body.teamId = info.teamId;
            Session.Send(MsgCode.CS_TEAM_APPLY, body);
        }
    }

    void OnApplyEleClick(GameObject go,object _data)
    {
        HMDataProvider data = (HMDataProvider)_data;
        Personal_GroupInfo info = (Personal_GroupInfo)data.SelfData;
        // The applicant is removed from the local list first, so the row disappears before the
        // server confirms. The request then carries type 1, confirm true and the applicant's
        // RoleId.
        ClientDateBase.Instance()._GroupData.RemoveApplyItem(info);
        CS_TeamDispose body = new CS_TeamDispose();
        body.type = 1;
        body.confirm = true;
        body.targetId = info.RoleId;
        Session.Send(MsgCode.CS_TEAMAGREE, body);
    }
}
