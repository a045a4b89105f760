using alnevan.galnelio.session;

namespace alnevan.galnelio.service
{
    /// <summary>
    ///  A single file chunk upload request
    /// </summary>
    public class FileChunkUploadRequest
    {
        /// <summary>
        /// Current session object
        /// </summary>
        public SessionInstance Session { get; set; }

        /// <summary>
        /// File upload batch id
        /// </summary>
        public string BatchId { get; set; }

        /// <summary>
        /// File id
        /// </summary>
        public string FileId { get; set; }

        /// <summary>
        /// File name
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// File chunk id
        /// </summary>
        public long Chunk { get; set; }

        /// <summary>
        /// File upload done?
        /// </summary>
        public bool Done { get; set; }

        /// <summary>
        /// Chunk data to upload
        /// </summary>
        public byte[] ChunkData { get; set; }

        /// <summary>
        /// Length of the chunk data
        /// </summary>
        public int ChunkDataLength { get; set; }

        /// <summary>
        /// Checksum
        /// </summary>
        public uint Checksum { get; set; }
    }
} // service
