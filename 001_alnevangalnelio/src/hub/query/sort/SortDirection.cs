namespace alnevan.galnelio.hub.query.sort
{
    /// <summary>
    /// Default is 0 and is neither Ascending nor Descending. It must be resolved to a concrete
    /// direction before sorting.
    /// </summary>
    public enum SortDirection
    {
        /// <summary>
        /// Resolve to the official default.
        /// </summary>
        Default,

        /// <summary>
        /// Sort in ascending order relative to the type being sorted.
        /// </summary>
        Ascending,

        /// <summary>
        /// Sort in descending order relative to the type being sorted.
        /// </summary>
        Descending
    }
}
