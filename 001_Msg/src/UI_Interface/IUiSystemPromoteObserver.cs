namespace UI_Interface
{
    /// <summary>
    /// A feature with a red-dot hint: which hint it drives and whether it is due now.
    /// </summary>
    public interface IUiSystemPromoteObserver
    {
        UI_Enum.UiPromoteTypeEnum GetType();
        bool JudgeCanPromote();
    }
}
