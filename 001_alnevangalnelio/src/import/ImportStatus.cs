namespace alnevan.galnelio.import
{
    /// <summary>
    /// Import status.
    /// </summary>
    public enum ImportStatus
    {
        /// <summary>
        /// The import is still initializing.
        /// </summary>
        Initializing,

        /// <summary>
        /// The import has started and is in calculating.
        /// </summary>
        Calculating,

        /// <summary>
        /// The import has started and is in processing.
        /// </summary>
        Processing,

        /// <summary>
        /// The import has completed.
        /// </summary>
        Done
    }
}
