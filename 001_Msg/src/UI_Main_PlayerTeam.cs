/*
 * Shows the player's team on the main screen as three member slots fed through HMUIGroup. It also
 * shows a red point on the team button while the apply list is not empty. It redraws on the
 * GroupData team-list and apply-list events, which are subscribed in Awake and removed in
 * OnDestroy. Slot clicks open the invite window or the team window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UI_Main_PlayerTeam : MonoBehaviour
{
    [SerializeField]
    private GameObject container;
    private GameObject redPoint;

    [SerializeField]
    private HMUIGroup mUiGroup;

    void Awake()
    {
        // The red point is found from the parent, outside this object's own hierarchy.
        redPoint = transform.parent.FindChild("SystemButton/Grid_system/Button__group/button__group/image__promptpoint").gameObject;
        // The first draw happens before the listeners are added, so the current state shows at
        // once.
        updateDisplay();
        ClientDateBase.Instance()._GroupData.AddListener(DataBaseSpace.GroupData.CustomEvent_MyTeamListChange, OnMyTeamChange);
        ClientDateBase.Instance()._GroupData.AddListener(DataBaseSpace.GroupData.CustomEvent_ApplyListChange, OnApplyChange);
        mUiGroup.OnClick = OnClick;
    }

    void OnDestroy()
    {
        ClientDateBase.Instance()._GroupData.RemoveListener(DataBaseSpace.GroupData.CustomEvent_MyTeamListChange, OnMyTeamChange);
        ClientDateBase.Instance()._GroupData.RemoveListener(DataBaseSpace.GroupData.CustomEvent_ApplyListChange, OnApplyChange);
        mUiGroup.OnClick = null;
    }

    void OnMyTeamChange(object _param)
    {
        updateDisplay();
    }

    void OnApplyChange(object _param)
    {
        // An apply-list change only updates the red point, and the slots are left as they are.
        redPoint.SetActive(ClientDateBase.Instance()._GroupData.GetApplyList().Count != 0);
    }

    void OnClick(GameObject go, object _param)
    {
        // Clicks are routed by the name of the clicked object, not by reference.
        if (go.name == "d_Button")//邀请好友
        {
            UINewManager.OpenWindowWithEffect<UI_PlayerTeam_Invite>();
        }
        else if (go.name == "d_bg")//队员加号以及放置队员加号的相框
        {
            AudioManager.Instance.Play__Sound(MusicEnum.UseOpen);
            UINewManager.OpenWindowWithEffect<UI_PlayerTeam>();
        }
    }

    #region 界面更新

    void updateDisplay()
    {

        // When not in a team, the red point and the slots are hidden and nothing is built.
        if (!ClientDateBase.Instance()._GroupData.IsInTeam)
        {
            redPoint.SetActive(false);
            container.SetActive(false);
            return;
        }
        else if (!container.activeSelf)
        {
            container.SetActive(true);
        }
        redPoint.SetActive(ClientDateBase.Instance()._GroupData.GetApplyList().Count != 0);

        // The outer provider holds one entry per slot, in slot order.
        HMDataProvider mHmDatas = new HMDataProvider();

        List<Personal_GroupInfo> listGroupInfo = ClientDateBase.Instance()._GroupData.GetMyTeam().TeamGroupInfoList;

        // There are always three slots, and slot i uses member i only when the list has more than
        // i entries. For example, with 2 members slots 0 and 1 are filled and slot 2 is empty.
        for (int i = 0; i < 3; i++)
        {
            Personal_GroupInfo info = listGroupInfo.Count <= i ? null : listGroupInfo[i];

            if (info != null)
            {
                // Each filled slot gets six values in this order: visible, icon path, name, level
                // text, placeholder hidden, and an empty placeholder text.
                HMDataProvider mHmData = new HMDataProvider(info);
                mHmData.Add(HMDataProviderEnum.VisibleTrue);
                mHmData.Add(GamePathUtil.GetHeroIconPath(info.Icon));
                mHmData.Add(info.Name);
                mHmData.Add("Lv." + info.Level);
                mHmData.Add(HMDataProviderEnum.VisibleFalse);
                mHmData.Add("");
                mHmDatas.Add(mHmData);
            }
            else if (ClientDateBase.Instance().SceneTable.IsSecretScene)
            {
                // Inside a secret scene an empty slot is hidden completely instead of offering an
                // invite.
                mHmDatas.Add(HMDataProviderEnum.VisibleFalse);
            }
            else
            {
                // An empty slot keeps the same six-value layout. Its member fields are blank and
                // its placeholder is visible with the TeamLanguage029 text.
                HMDataProvider mHmData = new HMDataProvider(info);
                mHmData.Add(HMDataProviderEnum.VisibleTrue);
                mHmData.Add(HMDataProviderEnum.VisibleFalse);
                mHmData.Add("");
                mHmData.Add("");
                mHmData.Add(HMDataProviderEnum.VisibleTrue);
                mHmData.Add(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("TeamLanguage029"));
                mHmDatas.Add(mHmData);
            }
        }

        mUiGroup.SetData(mHmDatas);
    }

    #endregion
}
