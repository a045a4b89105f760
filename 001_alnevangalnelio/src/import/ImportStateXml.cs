namespace alnevan.galnelio.import
{
    /// <summary>
    /// Import state xml.
    /// </summary>
    public static class ImportStateXml
    {
        /// <summary>
        /// ImportState
        /// </summary>
        public const string ImportState = "ImportState";

        /// <summary>
        /// ImportStates
        /// </summary>
        public const string ImportStates = "ImportStates";

        /// <summary>
        /// ImportStatus
        /// </summary>
        public const string ImportStatus = "ImportStatus";

        /// <summary>
        /// ErrorMessages
        /// </summary>
        public const string ErrorMessages = "ErrorMessages";

        /// <summary>
        /// Error
        /// </summary>
        public const string Error = "Error";

        /// <summary>
        /// DiagnosticErrorMessage
        /// </summary>
        public const string DiagnosticErrorMessage = "DiagnosticErrorMessage";

        /// <summary>
        /// Failed
        /// </summary>
        public const string Failed = "Failed";

        /// <summary>
        /// Filename
        /// </summary>
        public const string Filename = "Filename";

        /// <summary>
        /// ItemsDeleted
        /// </summary>
        public const string ItemsDeleted = "ItemsDeleted";

        /// <summary>
        /// ItemsUpdated
        /// </summary>
        public const string ItemsUpdated = "ItemsUpdated";

        /// <summary>
        /// NewSuccessful
        /// </summary>
        public const string NewSuccessful = "NewSuccessful";

        /// <summary>
        /// NotUpdatedNoChange
        /// </summary>
        public const string NotUpdatedNoChange = "NotUpdatedNoChange";

        /// <summary>
        /// Successful
        /// </summary>
        public const string Successful = "Successful";

        /// <summary>
        /// Total
        /// </summary>
        public const string Total = "Total";

        /// <summary>
        /// PassedValidation.
        /// </summary>
        public const string PassedValidation = "PassedValidation";

        /// <summary>
        /// Import step progress display message
        /// </summary>
        public const string ProgressDisplayMessage = "ProgressDisplayMessage";

        /// <summary>
        /// Merged file link
        /// </summary>
        public const string MergedFileLink = "MergedFileLink";
    }
}
