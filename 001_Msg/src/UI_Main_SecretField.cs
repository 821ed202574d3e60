/*
 * Lists the events of the current secret-field scene and marks those already removed, and offers a
 * leave button. Awake copies SceneSTable.eventList as the fixed set of rows. Later removal events
 * redraw the rows by comparing that copy with the live list. Outside a secret scene the object
 * deactivates itself and subscribes to nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class UI_Main_SecretField : MonoBehaviour
{
    [SerializeField]
    private GameObject mBtnLeave;

    [SerializeField]
    private HMList mHmList;

    private List<int> eventList;

    #region 生命周期

    void Awake()
    {
        if (!SceneSTable.Instance.IsSecretScene)
        {
            this.gameObject.SetActive(false);
            return;
        }

        // This copy sets the rows for the life of the object. Removed events stay as rows and are
        // only marked.
        eventList = new List<int>(SceneSTable.Instance.eventList);
        SceneSTable.Instance.AddListener(SceneSTable.CustomEvent_RemoveEvent, OnEventChange);
        UGUI_EventListener.Get(mBtnLeave).onClick = OnLeaveClick;
        updateDisplay();
    }

    void OnDestroy()
    {
        SceneSTable.Instance.RemoveListener(SceneSTable.CustomEvent_RemoveEvent, OnEventChange);
        UGUI_EventListener.Get(mBtnLeave).onClick = null;
    }

    /// <summary>
    /// 进入密境时事件列表为空，弹出弹框，然后发送1364 离开副本
    /// </summary>
    void OnEnable()
    {
        // With no events on enable, a message box appears, and the leave request is sent when it
        // closes whatever the answer.
        if (SceneSTable.Instance.eventList.Count == 0)
        {
            MessageBox.ShowMessage(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("SecretFieldUI1021"), (bool isOk) =>
            {
                Session.Send(MsgCode.CS_SECRET_LAVER);
            });
        }
    }

    #endregion

    #region 事件响应

    void OnEventChange(object _param)
    {
        updateDisplay();
    }

    void OnLeaveClick(GameObject go)
    {
        // Here the leave request is sent only when the player confirms.
        MessageBox.ShowMessage(SingletonGeneric<ResMan>.Instance.LoadCSV_Language("SecretFieldUI1020"),(bool isOk)=>
        {
            if (isOk)
            {
                Session.Send(MsgCode.CS_SECRET_LAVER);
            }
        });
    }

    #endregion

    /// <summary>
    /// 界面更新
    /// </summary>
    void updateDisplay()
    {
        HMDataProvider mHmDatas = new HMDataProvider();
        // eventList is null only when Awake returned early, and in that case no rows are built.
        int count = eventList == null ? 0 : eventList.Count;
        EventCTable mEventTable = SingletonGeneric<LoaderManager>.Instance.GetTable<EventCTable>();
        for (int i = 0; i < count; i++)
        {
            int eventId = eventList[i];
            EventCVO mEventVo = mEventTable.Get(eventId);
            HMDataProvider mHmData = new HMDataProvider();
            mHmData.Add(GamePathUtil.GetHeroIconPath(mEventVo.eventIcon));
            // Events missing from the live list get VisibleTrue and the remaining ones get
            // VisibleFalse. For example, a copy of [5,7] against a live list of [7] marks 5 and
            // leaves 7 unmarked.
            if (SceneSTable.Instance.eventList.IndexOf(eventId) == -1)
            {
                mHmData.Add(HMDataProviderEnum.VisibleTrue);
            }else
            {
                mHmData.Add(HMDataProviderEnum.VisibleFalse);
            }
            mHmDatas.Add(mHmData);
        }
        mHmList.SetData(mHmDatas);
    }
}
