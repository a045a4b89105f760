namespace alnevan.galnelio.kpi.domain.snapshot
{
    /// <summary>
    /// A file of a local snapshot, handed to the caller's writer by the in-process snapshot
    /// strategy in place of an HTTP stream.
    /// </summary>
    public interface IFileReadStreamer
    {
    }
}
