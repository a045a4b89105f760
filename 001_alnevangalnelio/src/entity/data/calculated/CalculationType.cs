namespace alnevan.galnelio.entity.data.calculated
{
    /// <summary>
    /// Default is zero and comes before the explicit kinds; appending new members keeps the
    /// existing numeric values.
    /// </summary>
    public enum CalculationType
    {
        /// <summary>
        ///     Calculations that use data source
        /// </summary>
        Default,

        /// <summary>
        ///     Calculations that use data source
        /// </summary>
        DataSource,

        /// <summary>
        ///     Calculations that use scripts
        /// </summary>
        Script,

        /// <summary>
        /// Calculations which use formulas/simple logic
        /// </summary>
        Formula,
    }
}
