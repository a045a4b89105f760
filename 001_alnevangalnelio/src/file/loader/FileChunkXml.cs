/*
 * Element names shared by FileChunkLoader's reader and writer, kept as constants so both sides
 * match.
 */
namespace alnevan.galnelio.file.loader
{
    public class FileChunkXml
    {
        public const string FileChunk = "FileChunk";
        public const string FileChunks = "FileChunks";

        public const string Content = "Content";
        public const string ReadBytes = "ReadBytes";
        public const string StartPosition = "StartPosition";
    }
}
