/*
 * Shows the current main task as a name and a progress line, and turns a click into either an
 * award claim or the task's next step. Every enable reopens the window, so the text is rebuilt
 * from MainTaskData each time the object shows. With no main task the object hides itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class UI_Main_TaskDes : UI_Behaviour
{
    private Text text__task;
    private Text text__task_des;
    private Button button__task;

    protected override void UI_OnEnable()
    {
        base.UI_OnEnable();
        OpenWindow();
    }
    protected override void OnInitWindow()
    {
        // The field text__task is bound to the "text__task_des" node and text__task_des to the
        // "text__task" node. The task name therefore lands on the "text__task_des" node.
        text__task = transform.Find("text__task_des").GetComponent<Text>();
        text__task_des = transform.Find("text__task").GetComponent<Text>();
        button__task = transform.Find("button__task").GetComponent<Button>();
        UGUI_EventListener.Get(button__task.gameObject).onClick = OnClick;
    }

    void OnClick(GameObject go)
    {
        if (go == button__task.gameObject)
        {
            TaskInfo task_info = ClientDateBase.Instance().MainTaskData.MainDateTaskInfo;
            if (task_info != null)
            {
                // A finished task claims its award, and any other state runs System_Task.DoNext.
                if (task_info.Taskschedule_Enum == TaskInfo.TaskscheduleEnum.HaveDone)
                {
                    Msg.CS_QuestAward cs = new Msg.CS_QuestAward() { questId = task_info.ID };
                    Session.Send(MsgCode.CS_QUEST_AWARD, cs);
                }
                else {
                    ClientSystem.Instance.GetSystem<System_Task>().DoNext(task_info);
                }
            }
        }

    }
    protected override void OnOpenWindow(params object[] objects)
    {
        TaskInfo task_info = ClientDateBase.Instance().MainTaskData.MainDateTaskInfo;
        if (task_info == null)
        {
            CacheGameObject.SetActive(false);
            return;
        }
        if (task_info.Taskschedule_Enum == TaskInfo.TaskscheduleEnum.HaveDone)
        {
            // For a finished task, %1 in TaskDes004 becomes TaskNum and Main1002 is appended after
            // it.
            text__task_des.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("TaskDes004").Replace("%1", task_info.TaskNum.ToString()) + SingletonGeneric<ResMan>.Instance.LoadCSV_Language("Main1002");
        }
        else
        {
            // %1, %2 and %3 become TaskNum, CurrentValue and CompleteValue. For example, task 3
            // with a value of 2 of 5 fills in 3, 2 and 5.
            text__task_des.text = SingletonGeneric<ResMan>.Instance.LoadCSV_Language("TaskDes001").Replace("%1", task_info.TaskNum.ToString()).Replace("%2", task_info.CurrentValue.ToString()).Replace("%3", task_info.CompleteValue.ToString());
        }

        text__task.text = UI_Behaviour_Helper.GetTaskName(task_info, true);
        CacheGameObject.SetActive(true);

    }
}
