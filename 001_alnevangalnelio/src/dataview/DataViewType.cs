namespace alnevan.galnelio.dataview
{
    /// <summary>
    /// Defines a data view type.
    /// </summary>
    public enum DataViewType
    {
        /// <summary>
        /// The details view.
        /// </summary>
        Detail,

        /// <summary>
        /// The summary view.
        /// </summary>
        Summary
    }
}
