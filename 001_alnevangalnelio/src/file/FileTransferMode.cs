namespace alnevan.galnelio.file {

    /// <summary>
    /// How a file is sent: streamed in one request, or always in chunks.
    /// </summary>
    public enum FileTransferMode {
        Stream,
        Chunk
    }
}
