namespace alnevan.galnelio.file {

    /// <summary>
    /// A file processed as part of a batch.
    /// </summary>
    public interface IBatchFileProcess {
    }
}
