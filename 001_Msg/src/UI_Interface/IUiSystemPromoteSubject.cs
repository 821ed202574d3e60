namespace UI_Interface
{
    /// <summary>
    /// Holds the red-dot observers and asks each of them again on Notify.
    /// </summary>
    public interface IUiSystemPromoteSubject
    {
        void Add(IUiSystemPromoteObserver uiSystemPromoteObserver);
        void Remove(IUiSystemPromoteObserver uiSystemPromoteObserver);
        void Notify();
    }
}
