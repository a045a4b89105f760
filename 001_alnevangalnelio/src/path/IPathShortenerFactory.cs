namespace alnevan.galnelio.path
{
    /// <summary>
    /// Makes a path shortener over a path builder.
    /// </summary>
    public interface IPathShortenerFactory
    {
        IPathShortener Create(IPathBuilder pathBuilder);
    }
}
