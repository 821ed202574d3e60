namespace UI_Interface
{
    /// <summary>
    /// Holds the team formation observers and tells them of a change.
    /// </summary>
    public interface ITeamArrarySubject
    {
        void Add(ITeamArraryObserver ITeamArraryObserver);
        void Remove(ITeamArraryObserver ITeamArraryObserver);
        void NotifyInvoke();
    }
}
