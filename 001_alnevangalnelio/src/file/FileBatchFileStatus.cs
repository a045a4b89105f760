namespace alnevan.galnelio.file {

    /// <summary>
    /// Stage of one file of a FileBatch. Cancel asks the uploader to stop the file; Cancelled is set once it has.
    /// </summary>
    public enum FileBatchFileStatus {
        New,
        Uploading,
        Uploaded,
        Errored,
        MaliciousError,
        Cancel,
        Cancelled
    }
}
