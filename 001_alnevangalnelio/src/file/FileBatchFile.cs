using System.IO;
using System.Threading;

namespace alnevan.galnelio.file {

    /// <summary>
    /// A file to be processed in a file batch.
    /// </summary>
    public class FileBatchFile : IBatchFileProcess {

        /// <summary>
        /// Intializes an instance of FileBatchFile.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="fileDataStream">Stream of the file data.</param>
        /// <param name="batchId">The id of the associated FileBatch this file is a part of.</param>
        /// <param name="id">The id of the file for use by the server.</param>
        /// <param name="uploadUrl">The URL address at which the file is to be uploaded. Can be NULL.</param>
        /// <param name="disposeStream">Should file stream be disposed after upload.</param>
        /// <param name="preview">The file's preview. Can be NULL.</param>
        public FileBatchFile(string fileName, Stream fileDataStream, string batchId, string id, string uploadUrl, bool disposeStream, byte[] preview = null) {
            FileName = fileName;
            FileDataStream = fileDataStream;
            // Rewinds the stream so the upload starts from the first byte. This needs a non-null,
            // seekable stream.
            FileDataStream.Position = 0;
            BatchId = batchId;
            Id = id;
            UploadUrl = uploadUrl;
            Status = FileBatchFileStatus.New;
            DisposeStream = disposeStream;
            Preview = preview;
            _cancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Used for files that are already uploaded. No token source is created here, so
        /// CancellationToken and Cancel must not be used on such instances.
        /// </summary>
        public FileBatchFile() {

        }

        Stream _fileDataStream;
        CancellationTokenSource _cancellationTokenSource;

        public CancellationToken CancellationToken {
            get {
                return _cancellationTokenSource.Token;
            }
        }

        public void Cancel() {
            _cancellationTokenSource.Cancel();
        }

        public string FileName {
            get;
            set;
        }

        public string SplitSourceFileName {
            get;
            set;
        }

        /// <summary>
        /// Zero when the file was not split from a source document.
        /// </summary>
        public int SplitSourcePageNumber {
            get;
            set;
        }

        public FileBatchFileStatus Status {
            get;
            set;
        }

        public long BytesUploaded {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ID of the file batch that this file is associated with.
        /// </summary>
        public string BatchId {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the transaction ID of the file.
        /// </summary>
        public string Id {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets an upload URL, to route the file upload directly to a file store instead of through the domain server. Can be NULL.
        /// </summary>
        public string UploadUrl {
            get;
            set;
        }

        public bool DisposeStream {
            get;
            set;
        }

        public float PercentUploaded {
            get;
            set;
        }

        /// <summary>
        /// Gets the preview of the file. Can be NULL.
        /// </summary>
        public byte[] Preview {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the stream object that will contain or points to the file's data.
        /// </summary>
        public Stream FileDataStream {
            get {
                return _fileDataStream;
            }
            set {
                _fileDataStream = value;

                // Size is captured from the first non-empty stream assigned and is never reset.
                // Clearing the stream after cancellation keeps the original size for progress
                // totals.
                if (Size == 0) {
                    Size = value == null ? 0 : value.Length;
                }
            }
        }

        /// <summary>
        /// Gets the file size in bytes.
        /// </summary>
        public long Size {
            get;
            private set;
        }
    }
}
