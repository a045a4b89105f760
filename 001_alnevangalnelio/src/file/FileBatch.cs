/*
 * Tracks a set of files uploaded as one batch and owns the file list, the batch status and the
 * uploaders it starts. StartUploads creates uploaders and passes this batch to each one's Run.
 * PrepareNextFileToUpload hands out files to work on, and SetFileUploading, SetFileUploaded and
 * SetFileErrored report progress, raise file events and can move the batch to Complete. Cancelling
 * works in two ways: local methods flag files and notify registered uploaders, while
 * CancelBatchUpload and CancelFileUpload send requests to a resource service. _syncLock guards
 * status queries and claims over _files, and _uploaders is locked on itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using alnevan.galnelio.service;

namespace alnevan.galnelio.file {
    public class FileBatch {
        /// <summary>
        /// Batch lifecycle: Pending from construction, Uploading once StartUploads begins, Complete
        /// when no file is left short of Uploaded, or Cancelled by CancelBatch.
        /// </summary>
        FileBatchStatus _status;
        List<FileBatchFile> _files;

        string _batchId;
        /// <summary>
        /// Number of uploaders created when threading is not synchronous; a value of zero or less
        /// creates none.
        /// </summary>
        long _maxConcurrentUploads;

        /// <summary>
        /// Guards status-based queries and claims over _files, so PrepareNextFileToUpload cannot
        /// hand the same New file to two callers at once.
        /// </summary>
        readonly object _syncLock = new object();

        public static FileTransferMode DefaultFileTransferMode { get; set; }

        /// <summary>
        /// Each uploader started by StartUploads is kept here and locked on the list itself, so
        /// CancelUploadFile and CancelAllUploads can reach running uploaders.
        /// </summary>
        List<IFileBatchFileUploader> _uploaders = new List<IFileBatchFileUploader>();

        public IEnumerable<FileBatchFile> UploadedFiles
        {
            get
            {
                // Deferred LINQ query that is evaluated each time it is enumerated, so it reflects
                // statuses at that moment and is not taken under _syncLock.
                return _files.Where(fileBatchFile => fileBatchFile.Status == FileBatchFileStatus.Uploaded);
            }
        }

        public IEnumerable<FileBatchFile> PendingUploads
        {
            get
            {
                return _files.Where(fileBatchFile => fileBatchFile.Status == FileBatchFileStatus.New);
            }
        }

        public IEnumerable<FileBatchFile> AllFiles
        {
            get
            {
                return _files;
            }
        }

        /// <summary>
        /// Progress weighted by bytes, 0 to 1 in normal use: files of 100 and 300 bytes with 50 and
        /// 150 uploaded give 200 / 400 = 0.5, so larger files count for more.
        /// </summary>
        public float PercentUploaded
        {
            get
            {
                long totalFileSize = 0;
                long bytesUploaded = 0;

                foreach (FileBatchFile fileBatchFile in AllFiles)
                {
                    totalFileSize += fileBatchFile.Size;
                    bytesUploaded += fileBatchFile.BytesUploaded;
                }

                // An empty batch, or one where every Size is 0, reports 1 (fully uploaded) and so
                // avoids division by zero.
                if (totalFileSize == 0)
                    return 1;

                return (float)bytesUploaded / totalFileSize;
            }
        }

        public string BatchDomainKey { get; private set; }
        public string BatchId
        {
            get
            {
                return _batchId;
            }
        }
        public ServiceSettings ServiceSettings { get; protected set; }
        /// <summary>
        /// This event is raised when the status of an individual file is changed.
        /// When the aggregate batch status changes, the BatchStatusUpdated event is raised.
        /// </summary>
        public event EventHandler<FileBatchFileStatusUpdatedEventArgs> FileStatusUpdated;
        public event EventHandler<FileBatchStatusUpdatedEventArgs> BatchStatusUpdated;

        public object UserState { get; set; }

        /// <summary>
        /// Takes the batch domain key from the current session of serviceSettings, so
        /// serviceSettings must not be null.
        /// </summary>
        public FileBatch(string batchId, ServiceSettings serviceSettings, long maxConcurrentUploads, IEnumerable<FileBatchFile> files)
            : this(serviceSettings.Session.CurrentDomainKey, batchId, serviceSettings, maxConcurrentUploads, files) {
        }

        public FileBatch(string batchDomainKey, string batchId, ServiceSettings serviceSettings, long maxConcurrentUploads, IEnumerable<FileBatchFile> files) {
            // Copies the given files into a new list, so later adds and removes change only this
            // batch's list and not the caller's sequence.
            _files = new List<FileBatchFile>();
            _files.AddRange(files);

            BatchDomainKey = batchDomainKey;
            _batchId = batchId;
            ServiceSettings = serviceSettings;
            _maxConcurrentUploads = maxConcurrentUploads;

            _status = FileBatchStatus.Pending;
        }

        public FileBatchStatus GetStatus() {
            return _status;
        }

        public async Task StartUploads(Func<FileBatch, IFileBatchFileUploader> fileBatchFileUploaderFactory = null, HttpMessageHandler messageHandler = null) {
            // Only a Pending batch starts; repeat calls, and calls after completion or
            // cancellation, return without doing anything.
            if (_status == FileBatchStatus.Pending) {
                _status = FileBatchStatus.Uploading;

                if (ServiceSettings.Threading == ThreadingType.Synchronous) {

                    // Custom uploaders come from the factory, which receives this batch; with no
                    // factory, or a factory that returns null, a default FileBatchFileUploader is
                    // built from messageHandler and DefaultFileTransferMode.
                    IFileBatchFileUploader fileBatchFileUploader = fileBatchFileUploaderFactory?.Invoke(this)
                        ?? new FileBatchFileUploader(messageHandler, DefaultFileTransferMode);

                    lock (_uploaders) {
                        _uploaders.Add(fileBatchFileUploader);
                    }

                    // An exception from an uploader marks its claimed file Errored, so failures
                    // surface through file status events.
                    try {
                        await fileBatchFileUploader.Run(this);
                    }
                    catch (Exception) {
                        setClaimedFilesErrored();
                    }

                }
                else {
                    // Creates _maxConcurrentUploads uploaders; each one is registered and its Run
                    // awaited before the next one is created.
                    for (int i = 0; i < _maxConcurrentUploads; i++) {
                        IFileBatchFileUploader fileBatchFileUploader = fileBatchFileUploaderFactory?.Invoke(this)
                        ?? new FileBatchFileUploader(messageHandler, DefaultFileTransferMode);

                        lock (_uploaders) {
                            _uploaders.Add(fileBatchFileUploader);
                        }

                        try {
                            await fileBatchFileUploader.Run(this);
                        }
                        catch (Exception) {
                            setClaimedFilesErrored();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the given status (Errored by default), reports that same status in the event and
        /// then rechecks completion; unlike SetFileUploaded, the check runs whatever the batch
        /// status is.
        /// </summary>
        public void SetFileErrored(FileBatchFile file, FileBatchFileStatus status = FileBatchFileStatus.Errored) {
            file.Status = status;

            if (FileStatusUpdated != null)
                FileStatusUpdated(this, new FileBatchFileStatusUpdatedEventArgs(this, file, status));

            checkBatchComplete();
        }

        /// <summary>
        /// Reports progress only: Status is left as it is, the event reports Uploading and no
        /// completion check is made.
        /// </summary>
        public void SetFileUploading(FileBatchFile file, float percentUploaded, long bytesUploaded) {
            file.PercentUploaded = percentUploaded;
            file.BytesUploaded = bytesUploaded;

            if (FileStatusUpdated != null)
                FileStatusUpdated(this, new FileBatchFileStatusUpdatedEventArgs(this, file, FileBatchFileStatus.Uploading));
        }

        public void SetFileUploaded(FileBatchFile file) {
            file.Status = FileBatchFileStatus.Uploaded;

            if (FileStatusUpdated != null)
                FileStatusUpdated(this, new FileBatchFileStatusUpdatedEventArgs(this, file, FileBatchFileStatus.Uploaded));

            // A finished file can complete the batch only while the batch is Uploading, so a file
            // that finishes after CancelBatch leaves the batch Cancelled.
            if (_status == FileBatchStatus.Uploading)
                checkBatchComplete();
        }

        void checkBatchComplete() {
            // Any file not Uploaded counts as pending, including Errored, Cancel and Cancelled;
            // e.g. three files with two Uploaded and one Errored give a count of 1, and the status
            // stays as it is.
            if (GetPendingFileCount() == 0) {
                _status = FileBatchStatus.Complete;

                if (BatchStatusUpdated != null)
                    BatchStatusUpdated(this, new FileBatchStatusUpdatedEventArgs(this, FileBatchStatus.Complete));
            }
        }

        /// <summary>
        /// Treats every file currently Uploading as claimed, not only the failing uploader's file;
        /// the list is copied under the lock and SetFileErrored runs outside it, so event handlers
        /// run without _syncLock held.
        /// </summary>
        void setClaimedFilesErrored() {
            List<FileBatchFile> claimed;

            lock (_syncLock) {
                claimed = _files.Where(f => f.Status == FileBatchFileStatus.Uploading).ToList();
            }

            foreach (FileBatchFile file in claimed)
                SetFileErrored(file);
        }

        long GetPendingFileCount() {
            long count = 0;

            lock (_syncLock) {
                count = _files.Count(f => f.Status != FileBatchFileStatus.Uploaded);
            }

            return count;
        }

        public FileBatchFile PrepareNextFileToUpload() {
            // The lookup and the status change happen inside one lock, so concurrent callers each
            // get a different file; null means no New file is left.
            lock (_syncLock) {
                FileBatchFile nextFile = _files.Where(f => f.Status == FileBatchFileStatus.New).FirstOrDefault();

                if (nextFile != null) {
                    nextFile.Status = FileBatchFileStatus.Uploading;
                    return nextFile;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Setting PercentUploaded to 1 makes a cancelled file read as finished; the stream is
        /// disposed and cleared only when DisposeStream says the file owns it.
        /// </summary>
        internal void setFileCancelled(FileBatchFile file) {
            file.Status = FileBatchFileStatus.Cancelled;
            file.PercentUploaded = 1;

            if (FileStatusUpdated != null)
                FileStatusUpdated(this, new FileBatchFileStatusUpdatedEventArgs(this, file, FileBatchFileStatus.Cancelled));

            if (file.DisposeStream) {
                file.FileDataStream.Dispose();
                file.FileDataStream = null;
            }
        }

        public void CancelUploadFile(FileBatchFile fileToCancel) {
            // Locks are taken in the order _syncLock, then _uploaders. Every uploader is told
            // about the file first, then the batch's own entry is found by Id rather than by
            // reference.
            lock (_syncLock) {
                lock (_uploaders) {
                    _uploaders.ForEach(u => u.CancelFile(fileToCancel));
                }

                FileBatchFile fileBatchFile = _files.Where(f => f.Id == fileToCancel.Id).FirstOrDefault();

                if (fileBatchFile != null) {
                    // Any status other than New or Uploading is left unchanged.
                    switch (fileBatchFile.Status) {
                        // The file is not yet claimed, so it is cancelled at once, with its event
                        // raised and its stream released.
                        case FileBatchFileStatus.New:
                            setFileCancelled(fileBatchFile);
                            break;
                        case FileBatchFileStatus.Uploading:
                            // The file is already claimed, so it is only flagged Cancel here: no
                            // event is raised and its stream is kept.
                            fileBatchFile.Status = FileBatchFileStatus.Cancel;
                            break;
                    }
                }
            }
        }

        public void CancelBatch() {
            lock (_syncLock) {
                // Copies the New and Uploading files first so CancelUploadFile can change statuses
                // without altering the sequence being iterated; C# lock is reentrant, so the
                // nested locks CancelUploadFile takes on this thread do not block.
                var incompletedFilesCopy = _files.Where(f => f.Status == FileBatchFileStatus.New || f.Status == FileBatchFileStatus.Uploading).ToList().ToList();

                foreach (var file in incompletedFilesCopy) {
                    CancelUploadFile(file);
                }
            }

            // The batch status and its event are set after the lock is released, however many
            // files there were to cancel.
            _status = FileBatchStatus.Cancelled;

            if (BatchStatusUpdated != null)
                BatchStatusUpdated(this, new FileBatchStatusUpdatedEventArgs(this, FileBatchStatus.Cancelled));
        }

        /// <summary>
        /// Cancels the file first if it is still pending or in progress, then removes it by
        /// reference under the lock; a file not in the list leaves the list unchanged.
        /// </summary>
        public void RemoveFile(FileBatchFile file) {
            if (file.Status == FileBatchFileStatus.New || file.Status == FileBatchFileStatus.Uploading) {
                CancelUploadFile(file);
            }

            lock (_syncLock) {
                _files.Remove(file);
            }
        }

        /// <summary>
        /// Records a file that is already uploaded and has no stream, so its Size is 0 and it adds
        /// nothing to PercentUploaded; the split fields keep their defaults unless values are
        /// given.
        /// </summary>
        public void AddUploadedFile(string fileName, string splitSourceFileName = null, int? splitSourcePageNumber = null) {
            FileBatchFile fileBatchFile = new FileBatchFile() {
                Status = FileBatchFileStatus.Uploaded,
                BatchId = _batchId,
                FileName = fileName
            };

            if (!string.IsNullOrEmpty(splitSourceFileName)) {
                fileBatchFile.SplitSourceFileName = splitSourceFileName;
            }

            if (splitSourcePageNumber != null) {
                fileBatchFile.SplitSourcePageNumber = splitSourcePageNumber.Value;
            }

            _files.Add(fileBatchFile);
        }

        /// <summary>
        /// Sends a cancel request for this batch id to a resource service built from
        /// ServiceSettings; local file and batch statuses are not changed here.
        /// </summary>
        public void CancelBatchUpload() {
            var resourceSerivce = DomainResourceServiceFactory.CreateResourceService(ServiceSettings);
            resourceSerivce.CancelBatch(_batchId, (result) => {
            });
        }

        /// <summary>
        /// Sends a cancel request for one file, by its Id within this batch, to the resource
        /// service; the local state of the file is not changed here.
        /// </summary>
        public void CancelFileUpload(FileBatchFile file) {
            var resourceSerivce = DomainResourceServiceFactory.CreateResourceService(ServiceSettings);
            resourceSerivce.CancelFileUpload(_batchId, file.Id, (result) => {
            });
        }

        public void CancelAllUploads() {
            if (_uploaders != null) {
                // Iterates over an array snapshot so the loop does not enumerate the list itself;
                // only the uploaders are told to cancel, and file statuses are untouched.
                foreach (IFileBatchFileUploader uploader in _uploaders.ToArray()) {
                    uploader.CancelCurrent();
                }
            }
        }
    }
}
