/*
 * Runs the task popup, which has three tabs (main, daily and achievement), each a child panel that
 * its toggle opens and closes. Opening the popup resets the tabs to the main task and hands the
 * guide request to Logic_Main.Ui_main.ActiveUI_AfterTween as a callback. A task-data event drives
 * refreshes: only the panel of the currently selected tab is rebuilt, while the red-dot prompt on
 * the matching toggle is always recomputed. The popup stays registered with the guide readiness
 * system under its class name from Awake until it is destroyed, and it forwards guide target
 * lookups to the selected panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Task
/// </summary>
public class UI_Task_Main : UI_Behaviour_Language,IGuideIsUiReady
{
    #region const Static

    #endregion

    #region UIption

    private Button button__close;

    private Toggle toggle__MainTask;
    private Toggle toggle__PerDay;
    private Toggle toggle__Achievement;

    private uitaskMain_enum uitaskMainEnum;

    private UI_Task_Main_Achievement uiTaskMainAchievement;

    private UI_Task_Main_Perday uiTaskMainPerday;
    private UI_Task_Main_Grouth uiTaskMainTask;
    private GameObject gameObject_promote_PerDay;
    private GameObject gameObject_promote_Achievement;
    private GameObject gameObject_promote_Grouth;

    //国际化组件
    private Text image_language_title;
    UIClient__Tool_ToggleController GroughToggleController;
    UIClient__Tool_ToggleController AchievementToggleController;
    UIClient__Tool_ToggleController PerDayToggleController;

    /// <summary>
    /// The guide treats the popup as ready only while its root object is active.
    /// </summary>
    bool IGuideIsUiReady.IsGuideSystemReady(string name) { return CacheGameObject.activeSelf; }

    #endregion UIption

    #region UI系统函数

    public override UIOpenWayTypeEnum GetUiType()
    {
        return UIOpenWayTypeEnum.Pop;
    }

    protected override void UI_Awake()
    {
        base.UI_Awake();
        // The task listener and guide registration live from Awake until destruction, not only
        // while the popup is visible, and UI_OnDestroy removes both.
        ClientDateBase.Instance().MainTaskData.taskevent.AddListener(OnNewTaskRefresh);
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().Register(typeof(UI_Task_Main).Name, this);
    }

    protected override void UI_OnDestroy()
    {
        base.UI_OnDestroy();
        ClientSystem.Instance.GetSystem<System_GuideIsUiReady>().UnRegister(typeof(UI_Task_Main).Name);
        ClientDateBase.Instance().MainTaskData.taskevent.RemoveListener(OnNewTaskRefresh);
    }

    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
        // Each enable recomputes all three red dots from the current task data.
        UpdatePromoteState((int)UI_Enum_Task_Tab.Achievement);
        UpdatePromoteState((int)UI_Enum_Task_Tab.DailyTask);
        UpdatePromoteState((int)UI_Enum_Task_Tab.MainTask);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void OnInitWindow()
    {
        isAutoEnable = false;
        toggle__Achievement = transform.Find("toggle_group/toggle__Achievement_task").GetComponent<Toggle>();
        toggle__PerDay = transform.Find("toggle_group/toggle__Daily_task").GetComponent<Toggle>();
        toggle__MainTask = transform.Find("toggle_group/toggle__Grouth_task").GetComponent<Toggle>();
        gameObject_promote_PerDay = transform.Find("toggle_group/toggle__Daily_task/image__promptpoint").gameObject;
        gameObject_promote_Achievement = transform.Find("toggle_group/toggle__Achievement_task/image__promptpoint").gameObject;
        gameObject_promote_Grouth = transform.Find("toggle_group/toggle__Grouth_task/image__promptpoint").gameObject;
        button__close = transform.Find("button__close").GetComponent<Button>();
        uiTaskMainAchievement = transform.Find("Task_Achievement").GetComponent<UI_Task_Main_Achievement>();
        uiTaskMainPerday = transform.Find("Task_Day").GetComponent<UI_Task_Main_Perday>();
        uiTaskMainTask = transform.Find("Task_Grouth").GetComponent<UI_Task_Main_Grouth>();

        UGUI_EventListener.Get(button__close.gameObject).onClick = OnClick;
        //Toggle

        toggle__Achievement.onValueChanged.AddListener(OnAchievementToggleValueChanged);
        toggle__PerDay.onValueChanged.AddListener(OnPerDayToggleValueChanged);
        toggle__MainTask.onValueChanged.AddListener(OnMaikTaskToggleValueChanged);
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        Reset();
        Logic_Main.Ui_main.ActiveUI_AfterTween(this, () => RequestGuideSystem(null));
    }

    /// <summary>
    /// This is the shared handler for all three toggles. Turning a tab on plays the click sound
    /// unless Reset is running, opens its panel and records it as the selected tab; turning it off
    /// closes the panel. The recorded tab decides which panel OnNewTaskRefresh rebuilds and where
    /// guide lookups go.
    /// </summary>
    private void BaseToggleOnValueChanged(bool arg0, UI_Behaviour ui, uitaskMain_enum uitaskMainEnum)
    {
        if (arg0)
        {
            if (canPlaySound)AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick);
            ui.OpenWindow();
            this.uitaskMainEnum = uitaskMainEnum;
        }
        else ui.CloseWindow(true, false);
    }

    private void OnMaikTaskToggleValueChanged(bool arg0)
    {
        BaseToggleOnValueChanged(arg0, uiTaskMainTask, uitaskMain_enum.MainTask);
    }

    private void OnPerDayToggleValueChanged(bool arg0)
    {
        BaseToggleOnValueChanged(arg0, uiTaskMainPerday, uitaskMain_enum.perday);
    }

    private void OnAchievementToggleValueChanged(bool arg0)
    {
        BaseToggleOnValueChanged(arg0, uiTaskMainAchievement, uitaskMain_enum.achievement);
    }

    //点击事件
    private void OnClick(GameObject go)
    {
        if (go == button__close.gameObject)
        {
            UIManager.Instance.CloseUi<UI_Task_Main>(false, true);
        }
    }

    #endregion UI系统函数

    #region 自定义UI系统函数

    private void Reset()
    {
        // Sound is switched off around these calls so the tab change made on open plays no click;
        // the main tab is turned on first, then the other two are turned off.
        canPlaySound = false;
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__MainTask, true);
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__Achievement, false);
        UI_Behaviour_Helper.SetToggleOnValueChanged(toggle__PerDay, false);
        canPlaySound = true;
    }

    private void UpdatePromoteState(int taskType)
    {
        // Maps a UI_Enum_Task_Tab value to its toggle's red dot; values outside the three cases
        // leave every dot unchanged.
        switch (taskType)
        {
            case (int)UI_Enum_Task_Tab.MainTask:
                gameObject_promote_Grouth.SetActive(ClientDateBase.Instance().MainTaskData.JudgeMainTaskCanPromote());
                break;

            case (int)UI_Enum_Task_Tab.DailyTask:
                gameObject_promote_PerDay.SetActive(ClientDateBase.Instance().MainTaskData.JudgeDailyTaskCanPromote());
                break;

            case (int)UI_Enum_Task_Tab.Achievement:
                gameObject_promote_Achievement.SetActive(ClientDateBase.Instance().MainTaskData.JudgeAchievemenTaskCanPromote());
                break;
        }
    }

    //刷新现有Task
    private void OnNewTaskRefresh(int taskType)
    {
        // For example, a DailyTask event while the main tab is shown skips the panel rebuild but
        // still updates the daily red dot through UpdatePromoteState.
        switch (taskType)
        {
            case (int)UI_Enum_Task_Tab.MainTask:
                if (uitaskMainEnum == uitaskMain_enum.MainTask)
                {
                    uiTaskMainTask.OpenWindow();
                }
                break;

            case (int)UI_Enum_Task_Tab.DailyTask:
                if (uitaskMainEnum == uitaskMain_enum.perday)
                {
                    uiTaskMainPerday.OpenWindow();
                }
                break;

            case (int)UI_Enum_Task_Tab.Achievement:
                if (uitaskMainEnum == uitaskMain_enum.achievement)
                {
                    // The achievement panel refreshes its current page and its own prompts in
                    // place instead of being reopened.
                    uiTaskMainAchievement.RefreshCurentpage();
                    uiTaskMainAchievement.UpdatePromoteState();
                }
                break;
        }
        UpdatePromoteState(taskType);
    }

    #endregion 自定义UI系统函数

    #region 国际化语言
    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();
        image_language_title = transform.Find("Title/text__title").GetComponent<Text>();
        GroughToggleController =toggle__MainTask.GetComponent<UIClient__Tool_ToggleController>();
        PerDayToggleController = toggle__PerDay.GetComponent<UIClient__Tool_ToggleController>();
        AchievementToggleController = toggle__Achievement.GetComponent<UIClient__Tool_ToggleController>();
        // All three toggle controllers start in their off look before UpdateShowLanguage assigns
        // the localized images.
        GroughToggleController.OnValueChanged(false);
        PerDayToggleController.OnValueChanged(false);
        AchievementToggleController.OnValueChanged(false);
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Each toggle uses the same language key for both of its states.
        GroughToggleController.SetLanguageToggleImage__UpdateShow("TaskMainUI1002", "TaskMainUI1002");
        PerDayToggleController.SetLanguageToggleImage__UpdateShow("TaskMainUI1003", "TaskMainUI1003");
        AchievementToggleController.SetLanguageToggleImage__UpdateShow("TaskMainUI1004", "TaskMainUI1004");

        SetLanguageImage(image_language_title, "TaskMainUI1001");
    }
    #endregion

    #region SetGuideID
    public GameObject CompareId__GuideSystem(int id)
    {
        // The daily tab exposes no guide targets and returns null; the other two tabs pass the id
        // on to their panel.
        switch (uitaskMainEnum)
        {
            case uitaskMain_enum.MainTask:
              return  uiTaskMainTask.CompareId__GuideSystem(id);

            case uitaskMain_enum.perday:
                return null;

            case uitaskMain_enum.achievement:
                return uiTaskMainAchievement.CompareId__GuideSystem(id);

            
        }
        return null;
    }
    #endregion

}
