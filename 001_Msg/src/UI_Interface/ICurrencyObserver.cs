namespace UI_Interface
{
    /// <summary>
    /// Told of each currency whose amount changed.
    /// </summary>
    public interface ICurrencyObserver
    {
        void UpdateCurrency(DataBaseSpace.CurrencyEnum currencyEnum);
    }
}
