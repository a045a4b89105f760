namespace alnevan.galnelio.hub.currency
{
    /// <summary>
    /// Which part of the currency configuration an UpdateCurrencyConfigEvent changes.
    /// </summary>
    public enum CurrencyConfigEventType
    {
        DefaultCurrency
    }
}
