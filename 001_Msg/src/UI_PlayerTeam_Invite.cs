/*
 * Lists online friends and legion members who are not in the player's team, and sends a team
 * invite when one is clicked. One scroll view and one empty placeholder serve both tabs: tab 0
 * shows friends and any other tab shows legion members. setFriendListData and setArmyListData
 * rebuild the filtered local lists from shared data. updateFriendList and updateArmyList draw
 * them, and the friend and legion events repeat this cycle.
 */
using UnityEngine;
using System.Collections.Generic;
using DataBaseSpace;
using Msg;
public class UI_PlayerTeam_Invite : UIWindow {
    [SerializeField] HMTab mHmTab;
    [SerializeField] HMScrollView mHmScrollView;
    [SerializeField] GameObject mNone;

    /// <summary>
    /// Filtered copies of the shared data. Invited entries are removed from them, and they are
    /// refilled only when the matching data event fires or the window reopens.
    /// </summary>
    List<C_FriendInfo> mFriendList = new List<C_FriendInfo>();
    List<ArmyMemeberData> mArmyMemberList = new List<ArmyMemeberData>();
    protected override void OnRegistWindow()
    {
        mHmScrollView.actionElementClick = OnElementClick;
        mHmTab.actionSelectChange = OnTabChange;
        ClientDateBase.Instance()._FriendData.AddListener(FriendData.CustomEvent_ListChange, OnFriendListChange);
        ClientDateBase.Instance().ArmyData.AddListener(ArmyData.CustomEvent_MemberListChange, OnArmyListChange);
    }
    protected override void OnUnRegistWindow()
    {
        mHmScrollView.actionElementClick = null;
        mHmTab.actionSelectChange = null;
        ClientDateBase.Instance()._FriendData.RemoveListener(FriendData.CustomEvent_ListChange, OnFriendListChange);
        ClientDateBase.Instance().ArmyData.RemoveListener(ArmyData.CustomEvent_MemberListChange, OnArmyListChange);
    }
    protected override void OnOpenWindow()
    {
        // Requests fresh data, then draws at once from whatever is cached. The legion member list
        // is requested only when the player has a legion and none are cached. Later replies redraw
        // through the list-change events.
        ClientDateBase.Instance()._FriendData.TryQuestFriendList();
        if (SceneSTable.Instance.SelfVO.legionId > 0 && ClientDateBase.Instance().ArmyData.MemberDictionnary.Count == 0)
        {
            Session.Send(MsgCode.CS_LEGION_MEMBER_INFO, null);
        }
        setFriendListData();
        setArmyListData();
        updateDisplay();
    }
    void updateDisplay()
    {
        if (mHmTab.currentIndex == 0)
        {
            updateFriendList();
        }
        else
        {
            updateArmyList();
        }
    }
    void OnElementClick(GameObject go,object _param)
    {
        HMDataProvider data = (HMDataProvider)_param;
        if (mHmTab.currentIndex == 0)
        {
            C_FriendInfo friendInfo = (C_FriendInfo)data.SelfData;
            CS_TeamInvite body = new CS_TeamInvite();
            body.targetId = friendInfo.RoleId;
            Session.Send(MsgCode.CS_TRAM_INVITE, body);
            // Removing the invited player hides the row so it can't be invited twice. It returns
            // on the next rebuild from the shared list.
            mFriendList.Remove(friendInfo);
            updateFriendList();
        }
        else
        {
            ArmyMemeberData memberInfo = (ArmyMemeberData)data.SelfData;
            CS_TeamInvite body = new CS_TeamInvite();
            body.targetId = memberInfo.RoleId;
            Session.Send(MsgCode.CS_TRAM_INVITE, body);
            mArmyMemberList.Remove(memberInfo);
            updateArmyList();
        }
    }
    void OnTabChange(int index,object _param)
    {
        updateDisplay();
    }
    void OnFriendListChange(object _param)
    {
        setFriendListData();
        updateDisplay();
    }
    void OnArmyListChange(object _param)
    {
        setArmyListData();
        updateDisplay();
    }
    void updateFriendList()
    {
        List<HMDataProvider> dataList = new List<HMDataProvider>();
        for (int i = 0, count = mFriendList.Count; i < count; i++)
        {
            C_FriendInfo info = mFriendList[i];
            HMDataProvider data = new HMDataProvider(info);
            data.Add(GamePathUtil.GetHeroIconPath(info.HeroId));
            data.Add("Lv." + info.Level);
            // A missing name falls back to the PlayerName1 text.
            data.Add(!string.IsNullOrEmpty(info.Name) ? info.Name : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("PlayerName1"));
            data.Add(info.Power);
            dataList.Add(data);
        }
        mHmScrollView.SetDataList(dataList);
        mHmScrollView.ResetPosition();
        mNone.SetActive(dataList.Count == 0);
    }
    void updateArmyList()
    {
        List<HMDataProvider> dataList = new List<HMDataProvider>();
        for (int i = 0, count = mArmyMemberList.Count; i < count; i++)
        {
            ArmyMemeberData info = mArmyMemberList[i];
            HMDataProvider data = new HMDataProvider(info);
            data.Add(GamePathUtil.GetHeroIconPath(info.HeroId));
            data.Add("Lv." + info.Level);
            data.Add(!string.IsNullOrEmpty(info.Name) ? info.Name : SingletonGeneric<ResMan>.Instance.LoadCSV_Language("PlayerName1"));
            data.Add(info.Capacity);
            dataList.Add(data);
        }
        mHmScrollView.SetDataList(dataList);
        mHmScrollView.ResetPosition();
        mNone.SetActive(dataList.Count == 0);
    }
    void setArmyListData()
    {
        mArmyMemberList.Clear();
        Dictionary<int, ArmyMemeberData> dataList = ClientDateBase.Instance().ArmyData.MemberDictionnary;
        foreach (KeyValuePair<int, ArmyMemeberData> kvp in dataList)
        {
            // Keeps every legion member who is not in the player's team.
            if (!ClientDateBase.Instance()._GroupData.IsInMyTeam(kvp.Value.RoleId))
            {
                mArmyMemberList.Add(kvp.Value);
            }
        }
    }
    void setFriendListData()
    {
        mFriendList.Clear();
        List<C_FriendInfo> dataList = ClientDateBase.Instance()._FriendData.GetNeedShowList(FriendToggle_Enum.MyFriend);
        for (int i = 0; i < dataList.Count;i ++)
        {
            // A friend is kept only when online and not already in the player's team.
            if (!ClientDateBase.Instance()._GroupData.IsInMyTeam(dataList[i].RoleId) && dataList[i].IsOnLine)
            {
                mFriendList.Add(dataList[i]);
            }
        }
    }

}
