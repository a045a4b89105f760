/*
 * Carries a file batch and a batch status, as EventArgs, to handlers of a status-update event.
 */
using System;

namespace alnevan.galnelio.file
{
	public class FileBatchStatusUpdatedEventArgs : EventArgs
	{
		private FileBatch _batch;
		private FileBatchStatus _status;

		public FileBatch Batch
		{
			get { return _batch; }
			set { _batch = value; }
		}

		public FileBatchStatus Status
		{
			get { return _status; }
			set { _status = value; }
		}

        /// <summary>
        /// Both values can still be replaced later through the public setters.
        /// </summary>
        public FileBatchStatusUpdatedEventArgs(FileBatch batch, FileBatchStatus status)
        {
            Batch = batch;
            Status = status;
        }
	}
}
