/*
 * A plain holder for a piece of text content, together with its start offset and the number of
 * bytes it covers; all three are set and read freely, with no checks.
 */
using alnevan.galnelio.session;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// This class holds a chunk of file content read from a given position.
    /// </summary>
    public class FileChunk
    {
        /// <summary>
        /// A 512,000-byte size constant; this class itself never reads it.
        /// </summary>
        public const int BUFFER_SIZE = 512000;
        private string _content;
        private int _startPosition;
        private int _readBytes;

        public string Content
        {
            set { this._content = value; }
            get { return this._content; }
        }

        public int StartPosition
        {
            set { this._startPosition = value; }
            get { return this._startPosition; }
        }

        public int ReadBytes
        {
            set { this._readBytes = value; }
            get { return this._readBytes; }
        }
        public FileChunk()
        {
        }
    }
}
