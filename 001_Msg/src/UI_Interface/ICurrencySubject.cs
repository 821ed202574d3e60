namespace UI_Interface
{
    /// <summary>
    /// Holds the currency observers and tells them of the changes queued since the last Notify.
    /// </summary>
    public interface ICurrencySubject
    {
        void Add(ICurrencyObserver iCurrencyObserver);
        void Remove(ICurrencyObserver iCurrencyObserver);
        void Notify();
    }
}
