namespace UI_Interface
{
    /// <summary>
    /// Told when the team formation changed.
    /// </summary>
    public interface ITeamArraryObserver
    {
        void Invoke();
    }
}
