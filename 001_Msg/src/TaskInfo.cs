/*
 * Tracks one task's runtime state alongside its config row. SetTaskCvo binds the TaskCTable row
 * and must succeed before any config getter is read. UpdateInfo copies progress from a QuestInfo
 * message. The schedule moves from NotAccept to HaveDone or HaveRecieved through UpdateInfo,
 * HaveDone, HaveRecieved or the Taskschedule_Enum setter. Setting a finished state through that
 * setter pins both counters to the first condition value.
 */
using System;
using System.Collections.Generic;
using Msg;
using UnityEngine;

public class TaskInfo
{
    /// <summary>
    /// NotAccept is the starting state of every new TaskInfo.
    /// </summary>
    public enum TaskscheduleEnum
    {
        HaveDone = 0,//完成未领取
        NotAccept = 1,//未领取
        HaveRecieved = 2,//已经完成并且领取
    }

    /// <summary>
    /// True only while the task is unfinished; both HaveDone and HaveRecieved read as complete.
    /// </summary>
    public bool IsNotComplete
    {
        get { return _taskscheduleEnum == TaskscheduleEnum.NotAccept; }
    }

    //任务是否引导完毕
    private int completeValue;
    private int currentValue;
    private int progress;
    private bool isGuideOver;

    public void UpdateInfo(QuestInfo info)
    {
        CurrentValue = info.value;
        CompleteValue = info.completeValue;
        progress = info.progress;
        // A progress of 1000 or more counts as guide finished: 999 leaves the flag false and 1000
        // sets it. This assignment also overwrites a flag that GuideIsDone set earlier.
        isGuideOver = info.progress >= 1000;

        // Goes through the property setter, so a task at 5 of 10 with complete set ends with both
        // counters at ConditionValue[0]. Nothing here moves a task back to NotAccept.
        if (currentValue >= completeValue||info.complete)
        {
            Taskschedule_Enum = TaskscheduleEnum.HaveDone;
        }
    }
    public void HaveDone()
    {
        // Sets the field directly and skips the setter, so currentValue takes the existing
        // CompleteValue instead of the table's condition value.
        _taskscheduleEnum = TaskscheduleEnum.HaveDone;
        currentValue = CompleteValue;
    }
    public void HaveRecieved()
    {
        _taskscheduleEnum = TaskscheduleEnum.HaveRecieved;
    }
    public void GuideIsDone()
    {
        isGuideOver = true;
    }

    TaskCVO taskCvo;
    //判断表格是否存在
    public bool SetTaskCvo(int taskId)
    {
        taskCvo = LoaderManager.Instance.GetTable<TaskCTable>().Get(taskId);
        // Returns false when the lookup gives null; the config getters then throw if they are
        // read.
        if (taskCvo == null)
        {
            return false;
        }
        return true;
    }
    public int ID
    {
        get { return taskCvo.Id; }
    }
    public List<int> NextID
    {
        get { return taskCvo._nextID; }
    }
    public int TaskType
    {
        get { return taskCvo.TaskType; }
    }
    public int UiID {
        get { return taskCvo.UiID; }
    }
    public int TaskNum
    {
        get { return taskCvo.TaskNum; }
    }
    public int TaskCondition
    {
        get { return taskCvo.TaskCondition; }
    }
    public List<int> ConditionValue
    {
        get { return taskCvo._conditionValue; }
    }
    public List<IntMap> TaskRewardItem
    {
        get { return taskCvo.taskRewardItem; }
    }
    public List<IntMap> TaskRewardCoin
    {
        get { return taskCvo.taskRewardCoin; }
    }

    private TaskscheduleEnum _taskscheduleEnum = TaskscheduleEnum.NotAccept;
    public TaskscheduleEnum Taskschedule_Enum
    {
        get { return _taskscheduleEnum; }
        set
        {
            // Both finished states require ConditionValue to have at least one element, or the
            // indexing throws. For example, a condition list [20] makes both currentValue and
            // completeValue 20.
            if ((value==TaskscheduleEnum.HaveDone)||(value == TaskscheduleEnum.HaveRecieved))
            {
                currentValue = ConditionValue[0];
                completeValue = ConditionValue[0];
            }
            _taskscheduleEnum = value;
        }
    }
    public List<int> JumpUI
    {
        get { return taskCvo._jumpUI; }
    }

    public int CompleteValue
    {
        get
        {
            return completeValue;
        }
        set
        {
            completeValue = value;
        }
    }

    public int CurrentValue
    {
        get
        {
            return currentValue;
        }
        set
        {
            currentValue = value;
        }
    }

    public string TaskDes
    {
        get { return taskCvo.TaskDes; }
    }
    public string TaskName
    {
        get { return taskCvo.TaskName; }
    }
    public int AchieveTab
    {
        get { return taskCvo.AchieveTab; }
    }
    public int ActivePoint
    {
        get { return taskCvo.ActivePoint; }
    }
    public string TaskIcon
    {
        get { return taskCvo.TaskIcon; }
    }
    public int GuideID
    {
        get { return taskCvo.GuideID; }
    }
    public int JumpUIType
    {
        get { return taskCvo.JumpUItype; }
    }
    public int GuildTask
    {
        get { return taskCvo.GuildTask; }
    }
    public int Progress
    {
        get { return progress; }
        set { progress = value; }
    }
    public bool IsGuideOver
    {
        get { return isGuideOver; }
    }
    public int NpcId
    {
        get { return taskCvo.NPC; }
    }
    public int DialogId
    {
        get { return taskCvo.DialogID; }
    }
    public string TaskSlogan {
        get { return taskCvo.TaskSlogan; }
    }
}
