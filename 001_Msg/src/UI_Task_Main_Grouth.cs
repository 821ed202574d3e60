/*
 * Growth panel that lists the current main task followed by the branch tasks in one dynamic scroll
 * of "Widget_UI_Task_Item" rows, rebuilt each time the window opens. CompareId__GuideSystem looks
 * up a row by task id in that list, scrolls to it and returns its guide button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 成长任务

public class UI_Task_Main_Grouth : UI_Behaviour
{
    private ScrollRect m_scrollrect;
    private UI_Common_DynamicScroll uiCommonDynamicScroll;

    private List<TaskInfo> taskInfoList = new List<TaskInfo>();

    protected override void OnInitWindow()
    {
        m_scrollrect = transform.Find("ScrollRect_Task_Grouth").GetComponent<ScrollRect>();

        // GetComponent adds nothing here, so the ScrollRect must already carry
        // UI_Common_DynamicScroll.
        uiCommonDynamicScroll = m_scrollrect.GetComponent<UI_Common_DynamicScroll>();
    }

    protected override void OnOpenWindow(params object[] objects)
    {
        // The list is cleared and refilled on each open, so row 0 is the main task when there is
        // one. A main task plus two branches gives three rows.
        taskInfoList.Clear();

        if (ClientDateBase.Instance().MainTaskData.MainDateTaskInfo != null)
        {
            taskInfoList.Add(ClientDateBase.Instance().MainTaskData.MainDateTaskInfo);
        }

        if (ClientDateBase.Instance().MainTaskData.BranchDataList.Count > 0)
        {
            taskInfoList.AddRange(ClientDateBase.Instance().MainTaskData.BranchDataList);
        }

        List<object> commonItemInfoLsit = ConvertHelper.ConverDataToObjList(taskInfoList);

        uiCommonDynamicScroll.SetUpdateShow(commonItemInfoLsit, "Widget_UI_Task_Item", 1f);
    }

    public GameObject CompareId__GuideSystem(Int32 taskid)
    {
        if (taskInfoList != null)
        {
            for (int i = 0, imax = taskInfoList.Count; i < imax; i++)
            {
                Common_UI_Task_Item item = uiCommonDynamicScroll.GetItem<Common_UI_Task_Item>(i);
                if (item != null && item.lastTaskId == taskid)
                {
                    // With those three rows, guiding to the last one (i = 2) scrolls to 1/3, about
                    // 0.33.
                    m_scrollrect.verticalNormalizedPosition = (imax - i) / (float)imax;

                    return item.GetButtonForGuideSystem().gameObject;
                }
            }
        }
        return null;
    }
}
