/*
 * Shows a picker for a team target. The caller passes the current TeamTargetInfo and a callback
 * through OnSetParamList; the tree opens with that target selected and scrolled into view. Picking
 * another tree node updates the description and reward list, and confirming passes the chosen
 * target to the callback and closes the window.
 */
using UnityEngine;
using System;
using Msg;
using System.Collections.Generic;
using DataBaseSpace;
public class UI_PlayerTeam_ChangeTarget : UIWindow {
    [SerializeField] HMTree mHmTree;
    [SerializeField] HMUIGroup mDesGroup;
    [SerializeField] GameObject mConfirmBtn;
    [SerializeField] HMScrollView mAwardScrollView;

    TeamTargetInfo mSelectTeamTargetInfo;
    private Action<TeamTargetInfo> callback;

    /// <summary>
    /// Expects objects[0] to be a TeamTargetInfo and objects[1] to be an
    /// Action&lt;TeamTargetInfo&gt;.
    /// </summary>
    protected override void OnSetParamList(params object[] objects)
    {
        mSelectTeamTargetInfo = (TeamTargetInfo)objects[0];
        callback = (Action<TeamTargetInfo>)objects[1]; 
    }
    protected override void OnOpenWindow()
    {
        updateDisplay();
    }
    protected override void OnRegistWindow()
    {
        UGUI_EventListener.Get(mConfirmBtn).onClick = OnConfirmClick;
        mHmTree.OnSelectChange = OnMenuSelect;
    }
    protected override void OnUnRegistWindow()
    {
        UGUI_EventListener.Get(mConfirmBtn).onClick = null;
        mHmTree.OnSelectChange = null;
    }
    void updateDisplay()
    {
        updateMenu();
        updateDes();
        updateAward();
    }
    void updateDes()
    {
        HMDataProvider data = new HMDataProvider();
        data.Add("Lv." + mSelectTeamTargetInfo.instatnceRestrictLv);
        data.Add(mSelectTeamTargetInfo.instanceRestrictFightCount);
        data.Add(mSelectTeamTargetInfo.instanceRestrictPlayerNum);
        mDesGroup.SetData(data);
    }
    void updateAward()
    {
        List<HMDataProvider> dataList = new List<HMDataProvider>();
        for (int i = 0; i < mSelectTeamTargetInfo.instatnceAwardList.Count; i ++ )
        {
            HMDataProvider data = new HMDataProvider();
            data.Add(mSelectTeamTargetInfo.instatnceAwardList[i]);
            dataList.Add(data);
        }
        mAwardScrollView.SetDataList(dataList);
        mAwardScrollView.ResetPosition();
    }
    void updateMenu()
    {
        TreeNodeProvider menuData = ClientDateBase.Instance()._GroupData.GetTargetInitMenuData();
        TreeNodeProvider selectData = null;
        // Finds the node whose instanceId matches the current target. The lambda stores it in
        // selectData so that it can be selected afterwards.
        Func<TreeNodeProvider, bool> query = delegate(TreeNodeProvider node) {
            TeamTargetInfo targetInfo = (TeamTargetInfo)node.GetNodeData().param;
            if (targetInfo.instanceId == mSelectTeamTargetInfo.instanceId)
            {
                selectData = node;
                return true;
            }
            return false;
        };
        menuData.FindNode(query);
        menuData.SelectItem(selectData);
        mHmTree.SetData(menuData);
        // Scrolls so the selection is not at the very top. For example, a relative position of
        // -350 gives pos 350 and scrolls to 250. Any pos of 200 or less scrolls to 0.
        float pos = -mHmTree.GetRelativePos(mHmTree.selectNode);      
        if (pos > 200)
        {
            mHmTree.MoveToItem(pos - 100);
        }
        else
        {
            mHmTree.MoveToItem(0);
        }
    }
    void OnConfirmClick(GameObject go)
    {
        if (callback != null)
        {
            callback(mSelectTeamTargetInfo);
        }
        CloseWindow();
    }
    void OnMenuSelect(HMTreeNode node,object _param)
    {
        // A selection with a null parameter leaves the current target and panels unchanged.
        if (_param != null)
        {
            mSelectTeamTargetInfo = (TeamTargetInfo)_param;
            updateDes();
            updateAward();
        }
    }
}
