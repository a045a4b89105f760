namespace alnevan.galnelio.file {

    /// <summary>
    /// Stage of a FileBatch: Pending until StartUploads, then Uploading until every file is in.
    /// </summary>
    public enum FileBatchStatus {
        Pending,
        Uploading,
        Complete,
        Cancelled
    }
}
