namespace alnevan.galnelio.path
{
    /// <summary>
    /// Makes a value fit to stand as one part of a path.
    /// </summary>
    public interface IPathSanitizer
    {
        string Sanitize(string value);
    }
}
