using alnevan.galnelio.snapshot;

namespace alnevan.galnelio.path
{
    /// <summary>
    /// Registers long paths under keys and resolves them to paths short enough to be written.
    /// </summary>
    public interface IPathShortener
    {
        string RegisterPath(params string[] parts);

        string RegisterPath(ISnapshotItem item, string fileName = null, string subDirectory = null);

        ShortenedPath ResolvePath(string originalPath, string localPath = null);
    }
}
