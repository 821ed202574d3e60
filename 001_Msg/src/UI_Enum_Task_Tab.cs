/// <summary>
/// The TaskType column of the task table: which tab or panel a task belongs to, with the values
/// of Client_Define.TaskType_*.
/// </summary>
public enum UI_Enum_Task_Tab
{
    MainTask = 1,
    DailyTask = 2,
    Achievement = 3,
    GuideTask = 4,
}

/// <summary>
/// The GuildTask column of the task table: whether a main-tab task is the main line or a branch.
/// </summary>
public enum UI_Enum_TaskGuildTask_Enum
{
    MainTask = 1,
    BranchTask = 2,
}
