/*
 * Carries the batch, the file and the status named by a file-level update raised by FileBatch. The
 * Status is chosen by the code raising the event and can differ from File.Status: progress updates
 * report Uploading without changing the file's own Status.
 */
using System;

namespace alnevan.galnelio.file {
    public class FileBatchFileStatusUpdatedEventArgs : EventArgs {

        FileBatch _batch;
        FileBatchFile _file;
        FileBatchFileStatus _status;

        public FileBatch Batch {
            get {
                return _batch;
            }
            set {
                _batch = value;
            }
        }

        public FileBatchFile File {
            get {
                return _file;
            }
            set {
                _file = value;
            }
        }

        public FileBatchFileStatus Status {
            get {
                return _status;
            }
            set {
                _status = value;
            }
        }

        public FileBatchFileStatusUpdatedEventArgs(FileBatch batch, FileBatchFile file, FileBatchFileStatus status) {
            Batch = batch;
            File = file;
            Status = status;
        }
    }
}
