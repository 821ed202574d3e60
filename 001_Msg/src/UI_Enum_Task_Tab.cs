/// <summary>
/// The TaskType column of the task table: which tab or panel a task belongs to. Main line tasks
/// are 1 and the guide (journey) tasks 3, the two kinds that track story progress.
/// </summary>
public enum UI_Enum_Task_Tab
{
    MainTask = 1,
    DailyTask = 2,
    GuideTask = 3,
    Achievement = 4,
}

/// <summary>
/// The GuildTask column of the task table: whether a main-tab task is the main line or a branch.
/// </summary>
public enum UI_Enum_TaskGuildTask_Enum
{
    MainTask = 1,
    BranchTask = 2,
}
