/*
 * Converts a FileChunk to and from XML, taking every element name from the FileChunkXml constants
 * so the read and write sides use identical strings.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.file.loader
{
    public class FileChunkLoader : LoaderBase<FileChunk>
    {
        public FileChunkLoader() 
            : base(FileChunkXml.FileChunk, FileChunkXml.FileChunks)
        {
        }

        protected override void createFromXml(XElement fileChunkXml, FileChunk fileChunk)
        {
            fileChunk.Content = fileChunkXml.GetString(FileChunkXml.Content);
            // ReadBytes and StartPosition are read as int, so chunk offsets and lengths here are
            // bound to the Int32 range.
            fileChunk.ReadBytes = fileChunkXml.GetInt(FileChunkXml.ReadBytes);
            fileChunk.StartPosition = fileChunkXml.GetInt(FileChunkXml.StartPosition);
        }

        protected override void createXml(FileChunk fileChunk, XElement fileChunkXml)
        {
            fileChunkXml.SetValue(FileChunkXml.Content, fileChunk.Content);
            fileChunkXml.SetValue(FileChunkXml.ReadBytes, fileChunk.ReadBytes);
            fileChunkXml.SetValue(FileChunkXml.StartPosition, fileChunk.StartPosition);
        }
    }
}
