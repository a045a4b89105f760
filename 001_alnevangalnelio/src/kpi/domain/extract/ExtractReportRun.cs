/*
 * Records one extract report run: its creation time, status, target partition and download and PDF
 * flags.
 */
using System;

namespace alnevan.galnelio.kpi.domain.extract
{
    public class ExtractReportRun
    {
        public long Id { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public ExtractReportStatus Status { get; set; }
        public long PartitionId { get; set; }
        public string PartitionPath { get; set; }
        public DataStoreMode DataStoreMode { get; set; }
        /// <summary>
        /// True only for ExtractReportStatus.Completed; the download and PDF flags are set
        /// separately and are not tied to Status.
        /// </summary>
        public bool IsCompleted => Status == ExtractReportStatus.Completed;

        public bool IsDownloadEnabled { get; set; }
        public bool IsPdfEnabled { get; set; }
    }
}
