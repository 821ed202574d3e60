/*
 * A guide-task row that adds a slogan and a task name to the shared task row. When the row's UI
 * function is not yet open, it puts an unlock hint before the condition text.
 * UpdateShowTaskTextInfo sets hasOpenedFunction, and UpdateProgressTextInfo uses that flag to show
 * or hide the progress text. The guide system is pointed at the base class's receive button.
 */
using UnityEngine.UI;
using UnityEngine;

public class UI_Task_GuideItem : Common_UI_Task_Item
{
    private Text text__slogan, text__task_name;

    protected override void OnInitWindow()
    {
        base.OnInitWindow();
        text__slogan = transform.Find("text__slogan").GetComponent<Text>();
        text__task_name = transform.Find("text__task_name").GetComponent<Text>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        base.OnOpenWindow(objects);
        UpdateSlogan();
    }

    protected override void UpdateShowTaskTextInfo()
    {
        hasOpenedFunction = false;

        FunctionOpenInfo m_functionOpenInfo = SingletonGeneric<ResMan>.Instance.LoadCSV_UiFuctionOpenInFo(cacheTaskInfo.UiID);

        // UpdateProgressTextInfo reads this flag to set whether text__schedule is enabled.
        hasOpenedFunction = FunctionOpenUtil.CheckFunctionCanOpen(cacheTaskInfo.UiID, false);

        string tet = string.Empty;
        if (!hasOpenedFunction)
        {
            if (m_functionOpenInfo.OpenType == 1)
            {
                // For OpenType 1, Openvalue fills "%1" unchanged.
                tet = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("TaskGuide1001", false, false).Replace("%1", m_functionOpenInfo.Openvalue.ToString());
            }
            else if (m_functionOpenInfo.OpenType == 2)
            {
                // OpenType 2 shows one less than Openvalue: an Openvalue of 5 fills "%1" with 4.
                // Any other OpenType leaves the hint empty.
                tet = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("TaskGuide1002", false, false).Replace("%1", (m_functionOpenInfo.Openvalue - 1).ToString());
            }
        }

        text__task_name.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(cacheTaskInfo.TaskName, false, false);

        string task_Info = UI_Behaviour_Helper.GetTaskName(cacheTaskInfo, false);

        // When the function is closed, the hint and the task text are joined with two spaces, so
        // an empty hint still leaves the spaces in front.
        text__condition.text = hasOpenedFunction ? task_Info : tet + "  " + task_Info;
    }

    public override Button GetButtonForGuideSystem()
    {
        return button__receive;
    }

    protected override void UpdateProgressTextInfo()
    {
        base.UpdateProgressTextInfo();
        text__schedule.enabled = hasOpenedFunction;
    }

    private void UpdateSlogan()
    {
        text__slogan.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language(cacheTaskInfo.TaskSlogan, true, false);
    }
}
