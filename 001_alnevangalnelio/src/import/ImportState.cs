namespace alnevan.galnelio.import
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the state infomation for the Import and Export state
    /// </summary>
    [DataContract]
    public class ImportExportStateBase
    {
        /// <summary>
        /// Any error messages
        /// </summary>
        [DataMember]
        public List<string> ErrorMessages { get; set; }

        /// <summary>
        /// Number of items failed
        /// </summary>
        [DataMember]
        public int Failed { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ImportExportStateBase()
        {
            // The list is made here so it is never null after default construction.
            ErrorMessages = new List<string>();
        }
    }

    /// <summary>
    /// Represents the state infomation for the import
    /// </summary>
    [DataContract]
    public class ImportState : ImportExportStateBase
    {
        /// <summary>
        /// List of Error Cells
        /// </summary>
        [DataMember]
        public List<string> ErrorCells { get; set; }

        /// <summary>
        /// Display Text
        /// </summary>
        [DataMember]
        public string ProgressDisplayMessage { get; set; }

        /// <summary>
        /// Status based on Process
        /// </summary>
        [DataMember]
        public ImportStatus ImportStatus { get; set; }

        /// <summary>
        /// Long Form of Top Error Message (optional)
        /// </summary>
        [DataMember]
        public string DiagnosticErrorMessage { get; set; }

        /// <summary>
        /// File Name of the imported file
        /// </summary>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// Total number of items updated
        /// </summary>
        [DataMember]
        public int ItemsUpdated { get; set; }

        /// <summary>
        /// Total number of new items added
        /// </summary>
        [DataMember]
        public int NewSuccessful { get; set; }

        /// <summary>
        /// Total number of items no update
        /// </summary>
        [DataMember]
        public int NotUpdatedNoChange { get; set; }

        /// <summary>
        /// Total number of flagged deleted items
        /// </summary>
        [DataMember]
        public int ItemsDeleted { get; set; }

        /// <summary>
        /// Total number of successful items
        /// </summary>
        public int Successful { get { return this.NewSuccessful + this.ItemsUpdated + this.ItemsDeleted; } }

        /// <summary>
        /// Total Items in the spreadsheet that were parsed; excludes Errors.
        /// </summary>
        [DataMember]
        public int Total { get; set; }

        /// <summary>
        /// Whether the files passes validation
        /// </summary>
        [DataMember]
        public bool PassedValidation { get; set; }

        /// <summary>
        /// Link to Browser Compatible file
        /// </summary>
        [DataMember]
        public string MergedFileLink { get; set; }

        /// <summary>
        /// Batch Id for Import
        /// </summary>
        [DataMember]
        public string BatchId { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ImportState()
        {
            // The base constructor has already set this list, so this replaces it with another
            // empty one.
            ErrorMessages = new List<string>();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="state"></param>
        public ImportState(ImportState state)
        {
            // The copy takes every stored value from the given state; the lists are new lists
            // holding the same entries.
            ProgressDisplayMessage = state.ProgressDisplayMessage;
            ImportStatus = state.ImportStatus;
            DiagnosticErrorMessage = state.DiagnosticErrorMessage;
            Failed = state.Failed;
            FileName = state.FileName;
            ItemsUpdated = state.ItemsUpdated;
            NewSuccessful = state.NewSuccessful;
            NotUpdatedNoChange = state.NotUpdatedNoChange;
            Total = state.Total;
            PassedValidation = state.PassedValidation;
            ItemsDeleted = state.ItemsDeleted;
            MergedFileLink = state.MergedFileLink;
            BatchId = state.BatchId;
            ErrorMessages = state.ErrorMessages == null ? null : new List<string>(state.ErrorMessages);
            ErrorCells = state.ErrorCells == null ? null : new List<string>(state.ErrorCells);
        }
    }
}
