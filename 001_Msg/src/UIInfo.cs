/// <summary>
/// Screen ids of the jump table that the task code tests for. A task whose target is the scene
/// loading has no screen to jump to, so it carries the empty jump (0).
/// </summary>
public enum UIInfo
{
    UI_ScenceLoading = (int)UI_JumpConfig.UI_JumpTypeEnum.None,
    UI_Task = CSV_JumpUIBase.UI_Task,
}
