namespace alnevan.galnelio.exchangelist
{
    #region ExchangeListCommand

    /// <summary>
    /// Identifies a <see cref="alnevan.galnelio.exchangelist">ExchangeList</see> <see cref="alnevan.process.Command">Command</see>
    /// </summary>
    public enum ExchangeListCommand
    {
        /// <summary>
        /// The only exchange list command.
        /// </summary>
        GetExchangeEntityViews
    }

    #endregion ExchangeListCommand
}
