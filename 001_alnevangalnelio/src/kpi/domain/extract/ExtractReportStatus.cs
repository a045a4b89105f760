namespace alnevan.galnelio.kpi.domain.extract
{
    /// <summary>
    /// Defines the flags value for the status of an extract execution.
    /// </summary>
    public enum ExtractReportStatus
    {
        /// <summary>
        /// The extract report status is unknown. 
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The extract report is still busy executing the extract
        /// </summary>
        InProgress = 1,

        /// <summary>
        /// The extract report has successfully completed the extract.
        /// </summary>
        Completed = 2,

        /// <summary>
        /// The extract report has failed during the set out extraction of the
        /// data
        /// </summary>
        Failed = 3
    }
}
