/*
 * Achievement panel with three category toggles (fight, hero, equip), each with a red-dot badge,
 * that feed one dynamic scroll of "Widget_UI_Task_Item" rows. When a toggle turns on, it records
 * its category in currenTaskAchievementTaskEnum. OnToggleValueChanged then loads that category's
 * tasks from MainTaskData into taskInfoList and the scroll. OnOpenWindow forces the fight tab on
 * and the other two off with sound muted, then refreshes the badges and scrolls to the top.
 * CompareId__GuideSystem searches only the rows loaded for the current category.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// 成就任务

public class UI_Task_Main_Achievement : UI_Behaviour_Language
{
    private Toggle toggle__fight;
    private Toggle toggle__hero;
    private Toggle toggle__equip;

    private ScrollRect m_scrollrect;
    private UI_Common_DynamicScroll uiCommonDynamicScroll;

    // 三个提示小红点
    private GameObject gameObject_promote_fight;

    private GameObject gameObject_promote_hero;
    private GameObject gameObject_promote_equip;

    /// <summary>
    /// Holds the last list shown. It is null until a toggle first turns on, and
    /// CompareId__GuideSystem uses its count as the row count.
    /// </summary>
    private List<TaskInfo> taskInfoList;

    // 标签增加语言支持
    private UIClient__Tool_ToggleController fightToggleController, heroToggleController, equipToggleController;

    /// <summary>
    /// Changes only when a toggle turns on, so a toggle turning off keeps the category of the one
    /// that is on.
    /// </summary>
    private UI_Enum_Task_Achievement_task_Enum currenTaskAchievementTaskEnum;

    public UI_Task_Main_Achievement()
    {
        currenTaskAchievementTaskEnum = UI_Enum_Task_Achievement_task_Enum.Fight;
    }

    protected override void OnInitWindow()
    {
        // The child names do not follow the order fight, hero, equip: fight is toggle__2, hero is
        // toggle__0 and equip is toggle__1.
        toggle__fight = transform.Find("toggle_group/toggle__2").GetComponent<Toggle>();
        toggle__hero = transform.Find("toggle_group/toggle__0").GetComponent<Toggle>();
        toggle__equip = transform.Find("toggle_group/toggle__1").GetComponent<Toggle>();

        toggle__fight.onValueChanged.AddListener(OnFightToggleValueChanged);
        toggle__hero.onValueChanged.AddListener(OnHeroToggleValueChanged);
        toggle__equip.onValueChanged.AddListener(OnEquipToggleValueChanged);
        // 小红点
        gameObject_promote_fight = toggle__fight.transform.Find("image__promptpoint").gameObject;
        gameObject_promote_hero = toggle__hero.transform.Find("image__promptpoint").gameObject;
        gameObject_promote_equip = toggle__equip.transform.Find("image__promptpoint").gameObject;

        m_scrollrect = transform.Find("ScrollRect_Task_Achievement").GetComponent<ScrollRect>();
        // GetComponent adds nothing here, so the ScrollRect must already carry
        // UI_Common_DynamicScroll.
        uiCommonDynamicScroll = m_scrollrect.GetComponent<UI_Common_DynamicScroll>();
    }

    private void OnEquipToggleValueChanged(bool arg0)
    {
        if (arg0)
        {
            currenTaskAchievementTaskEnum = UI_Enum_Task_Achievement_task_Enum.Equip;
        }

        OnToggleValueChanged(arg0);
    }

    private void OnHeroToggleValueChanged(bool arg0)
    {
        if (arg0)
        {
            currenTaskAchievementTaskEnum = UI_Enum_Task_Achievement_task_Enum.Hero;
        }
        OnToggleValueChanged(arg0);
    }

    private void OnFightToggleValueChanged(bool arg0)
    {
        if (arg0)
        {
            currenTaskAchievementTaskEnum = UI_Enum_Task_Achievement_task_Enum.Fight;
        }
        OnToggleValueChanged(arg0);
    }

    private void OnToggleValueChanged(bool arg0)
    {
        // Only a toggle turning on reloads the list; turning off does nothing in this method.
        if (arg0)
        {
            // OnOpenWindow and RefreshCurentpage clear canPlaySound around their programmatic
            // toggles, so those toggles make no click sound.
            if (canPlaySound)
            {
                AudioManager.Instance.Play__Sound(MusicEnum.ToggleClick, false);
            }

            taskInfoList = ClientDateBase.Instance().MainTaskData.GetAchievementTaskInfo(currenTaskAchievementTaskEnum);

            List<object> commonItemInfoLsit = ConvertHelper.ConverDataToObjList(taskInfoList);

            uiCommonDynamicScroll.SetUpdateShow(commonItemInfoLsit, "Widget_UI_Task_Item", 1f);
        }
    }

    public void UpdatePromoteState()
    {
        gameObject_promote_fight.SetActive(ClientDateBase.Instance().MainTaskData.JudgeAchievemenTask__FightPanel__CanPromote());
        gameObject_promote_hero.SetActive(ClientDateBase.Instance().MainTaskData.JudgeAchievemenTask__HeroPanel__CanPromote());
        gameObject_promote_equip.SetActive(ClientDateBase.Instance().MainTaskData.JudgeAchievemenTask__EquipPanel__CanPromote());
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        canPlaySound = false;

        // Unity's Toggle does not fire onValueChanged when isOn is set to its current value. An
        // already-on fight toggle is therefore invoked by hand so that its list still loads.
        if (toggle__fight.isOn)
        {
            toggle__fight.onValueChanged.Invoke(true);
        }
        else
        {
            toggle__fight.isOn = true;
        }

        // The same rule applies to the off state: hero and equip get a false event either way, and
        // in this class's handlers that leaves the category and the list unchanged.
        if (!toggle__hero.isOn)
        {
            toggle__hero.onValueChanged.Invoke(false);
        }
        else
        {
            toggle__hero.isOn = false;
        }

        if (!toggle__equip.isOn)
        {
            toggle__equip.onValueChanged.Invoke(false);
        }
        else
        {
            toggle__equip.isOn = false;
        }

        canPlaySound = true;
        // Badges are recomputed from MainTaskData each time the window opens.
        UpdatePromoteState();

        m_scrollrect.verticalNormalizedPosition = 1.0f;
    }

    // 刷新当前面板
    public void RefreshCurentpage()
    {
        // Reruns InitWindow first, then reloads the list for the category stored in
        // currenTaskAchievementTaskEnum without the click sound.
        InitWindow();
        canPlaySound = false;
        OnToggleValueChanged(true);
        canPlaySound = true;
    }

    public GameObject CompareId__GuideSystem(Int32 taskid)
    {
        if (taskInfoList != null)
        {
            // The loop is bounded by the category list last loaded; before any load, taskInfoList
            // is null and the method returns null.
            for (int i = 0, imax = taskInfoList.Count; i < imax; i++)
            {
                Common_UI_Task_Item item = uiCommonDynamicScroll.GetItem<Common_UI_Task_Item>(i);
                if (item != null && item.lastTaskId == taskid)
                {
                    // Uses the same scroll mapping as the guide window: with 10 rows, i = 2 gives
                    // 0.8.
                    m_scrollrect.verticalNormalizedPosition = (imax - i) / (float)imax;

                    return item.GetButtonForGuideSystem().gameObject;
                }
            }
        }
        return null;
    }

    #region 语言相关逻辑

    protected override void OnInitLanguageComponent()
    {
        base.OnInitLanguageComponent();

        fightToggleController = toggle__fight.GetComponent<UIClient__Tool_ToggleController>();
        heroToggleController = toggle__hero.GetComponent<UIClient__Tool_ToggleController>();
        equipToggleController = toggle__equip.GetComponent<UIClient__Tool_ToggleController>();

        // Each controller gets OnValueChanged(false) once during language init.
        fightToggleController.OnValueChanged(false);
        heroToggleController.OnValueChanged(false);
        equipToggleController.OnValueChanged(false);
    }

    protected override void UpdateShowLanguage()
    {
        base.UpdateShowLanguage();
        // Each tab passes the same key for both image arguments.
        fightToggleController.SetLanguageToggleImage__UpdateShow("TaskMainUI1005", "TaskMainUI1005", false);
        heroToggleController.SetLanguageToggleImage__UpdateShow("TaskMainUI1006", "TaskMainUI1006", false);
        equipToggleController.SetLanguageToggleImage__UpdateShow("TaskMainUI1007", "TaskMainUI1007", false);
    }
    #endregion
}
