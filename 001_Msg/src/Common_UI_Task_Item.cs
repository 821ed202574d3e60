/*
 * Shows one task as a list entry with its name, its progress, its reward slots, a function icon
 * and a go or receive button. OnInitWindow caches the child widgets by path and sends both button
 * clicks to OnClick. OnOpenWindow stores the TaskInfo in cacheTaskInfo and refreshes the text,
 * progress and buttons on every call. It rebuilds the rewards and the icon only when the task ID
 * differs from lastTaskId. OnClick reads cacheTaskInfo, so OnOpenWindow must have stored a task
 * before any click is handled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Common_UI_Task_Item : UI_Behaviour_Language
{
    protected UI_Common_Item[] uiCommonItemArrary;

    protected GameObject gameObject_image__received;
    protected Button button__receive;
    protected Button button__go;
    protected Tool_UIButtonController buttonController_go;
    protected Text text__condition;
    protected Text text__schedule;
    protected UnityEngine.RectTransform parentRectTransform;

    /// <summary>
    /// Set only by OnOpenWindow when it gets a non-null TaskInfo. Every update method and OnClick
    /// read this field.
    /// </summary>
    protected TaskInfo cacheTaskInfo;
    /// <summary>
    /// Starts at -1, so the first open always builds the rewards and the icon, unless that task's
    /// ID is -1.
    /// </summary>
    public int lastTaskId = -1;

    /// <summary>
    /// Both reward-state widgets in UpdateShowButtonState are shown only while this is true.
    /// Nothing in this class changes it.
    /// </summary>
    protected bool hasOpenedFunction = true;//任务对应功能界面是否开启


    /// <summary>
    /// Together with cacheGameObject, remembers the last icon name and its spawned instance, so
    /// UpdateIcon can skip a reload or destroy the old instance.
    /// </summary>
    private string cache_icon;
    private GameObject cacheGameObject;
    #region 初始化

    protected override void OnInitWindow()
    {
        gameObject_image__received = transform.Find("image__received").gameObject;
        // Passing true also collects slots that are inactive at init time, so every slot in
        // RewardList is available to UpdateShowItem.
        uiCommonItemArrary = transform.Find("RewardList").GetComponentsInChildren<UI_Common_Item>(true);
        button__go = transform.Find("button__go").GetComponent<Button>();
        button__receive = transform.Find("button__receive").GetComponent<Button>();
        text__condition = transform.Find("text__condition").GetComponent<Text>();
        text__schedule = transform.Find("text__schedule").GetComponent<Text>();
        parentRectTransform = transform.Find("FunctionIcon").GetComponent<UnityEngine.RectTransform>();
        buttonController_go = new Tool_UIButtonController();
        buttonController_go.Register(button__go);
        UGUI_EventListener.Get(button__go.gameObject).onClick = OnClick;
        UGUI_EventListener.Get(button__receive.gameObject).onClick = OnClick;
    }

    private void OnClick(UnityEngine.GameObject go)
    {
        //做任务
        if (go == button__go.gameObject)
        {
            // A UiID of -1 skips the function check entirely. Otherwise the task advances only if
            // CheckFunctionCanOpen returns true.
            if (cacheTaskInfo.UiID == -1 || FunctionOpenUtil.CheckFunctionCanOpen(cacheTaskInfo.UiID, true))
                ClientSystem.Instance.GetSystem<System_Task>().DoNext(cacheTaskInfo);
        }
        //提交任务
        else if (go == button__receive.gameObject)
        {
            // Only sends the award request. This method does not change the shown button state;
            // that changes only when OnOpenWindow runs again.
            Msg.CS_QuestAward msgInstacne = new Msg.CS_QuestAward();
            msgInstacne.questId = cacheTaskInfo.ID;
            Session.Send(MsgCode.CS_QUEST_AWARD, msgInstacne);
        }
    }

    #endregion

    protected override void OnOpenWindow(params object[] objects)
    {
        // The cast uses as, so a null or non-TaskInfo argument returns early and leaves the
        // previous task on screen. An empty array throws before that check.
        var val = objects[0] as TaskInfo;
        if (val == null) return;
        cacheTaskInfo = val;
        UpdateShowTaskTextInfo();
        UpdateProgressTextInfo();
        UpdateShowButtonState();

        // For example, opening task 5 twice in a row refreshes the text and buttons twice, but
        // rebuilds the rewards and icon only once.
        if (val.ID != lastTaskId)
        {
            UpdateShowItem();
            UpdateIcon();
            lastTaskId = cacheTaskInfo.ID;
        }
    }


    //更新任务文本
    protected virtual void UpdateShowTaskTextInfo()
    {
        // Both branches make the same call, so guide tasks and other tasks currently get the same
        // name text.
        if (cacheTaskInfo.TaskType == Client_Define.TaskType_Guide)
        {
            text__condition.text = UI_Behaviour_Helper.GetTaskName(cacheTaskInfo, false);
        }
        else
        {
            text__condition.text = UI_Behaviour_Helper.GetTaskName(cacheTaskInfo, false);
        }

    }

    //更新进度条
    protected virtual void UpdateProgressTextInfo()
    {
        // For example, CurrentValue 3 and CompleteValue 10 give "3/10".
        text__schedule.text = cacheTaskInfo.CurrentValue + "/" + cacheTaskInfo.CompleteValue;
    }

    //更新按钮状态
    private void UpdateShowButtonState()
    {
        // HaveRecieved shows the received image and HaveDone shows the receive button. Any other
        // state hides both. The go controller gets true only for NotAccept.
        gameObject_image__received.SetActive(cacheTaskInfo.Taskschedule_Enum == TaskInfo.TaskscheduleEnum.HaveRecieved && hasOpenedFunction);
        button__receive.gameObject.SetActive(cacheTaskInfo.Taskschedule_Enum == TaskInfo.TaskscheduleEnum.HaveDone && hasOpenedFunction);
        var isNotAccept = cacheTaskInfo.Taskschedule_Enum == TaskInfo.TaskscheduleEnum.NotAccept;
        buttonController_go.SetActivity(isNotAccept);
    }

    //更新奖励
    private void UpdateShowItem()
    {
        // Hides the surplus slots first, then fills the rest. For example, 2 rewards and 4 slots
        // hide slots 2 and 3 and open slots 0 and 1. The reward count must not exceed the slot
        // count.
        for (int i = cacheTaskInfo.TaskRewardItem.Count; i < uiCommonItemArrary.Length; i++)
        {
            uiCommonItemArrary[i].gameObject.SetActive(false);
        }
        for (int j = 0; j < cacheTaskInfo.TaskRewardItem.Count; j++)
        {
            uiCommonItemArrary[j].OpenWindow(cacheTaskInfo.TaskRewardItem[j].key, cacheTaskInfo.TaskRewardItem[j].value);
        }
    }

    public virtual Button GetButtonForGuideSystem()
    {
        return button__go;
    }

    private void UpdateIcon()
    {
        // A matching non-empty name keeps the existing instance. A null or empty cached name
        // always triggers a load.
        if (!string.IsNullOrEmpty(cache_icon) && cache_icon.Equals(cacheTaskInfo.TaskIcon))
            return;
        // The previous icon is destroyed before the new one is added, so this item keeps at most
        // one icon it spawned under FunctionIcon.
        if (cacheGameObject != null)
            UnityEngine.Object.Destroy(cacheGameObject);
        cacheGameObject = SingletonGeneric<ResMan>.Instance.AddUI("FunctionIcon/"+ cacheTaskInfo.TaskIcon, parentRectTransform);
        cache_icon = cacheTaskInfo.TaskIcon;
    }

    #region 语言

    private Text text__haveRecieved;
    private Text text__receive;
    private Text text__go;

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        // Looks up children of widgets that OnInitWindow caches, so it needs OnInitWindow to have
        // run first.
        text__haveRecieved = gameObject_image__received.transform.Find("text__received").GetComponent<Text>();
        text__receive = button__receive.transform.Find("text__receive").GetComponent<Text>();
        text__go = button__go.transform.Find("text__go").GetComponent<Text>();
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        SetLanguageImage(text__receive, "CommonUI1035");
        SetLanguageImage(text__haveRecieved, "CommonUI1036");
        SetLanguageImage(text__go, "CommonUI1037");
    }

    #endregion
}
