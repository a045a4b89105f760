/*
 * Builds a PathShortener from the given path builder, always pairing it with a new PathSanitizer.
 */
namespace alnevan.galnelio.path
{
    public class PathShortenerFactory : IPathShortenerFactory
    {
        public IPathShortener Create(IPathBuilder pathBuilder)
        {
            return new PathShortener(pathBuilder, new PathSanitizer());
        }
    }
}
