/*
 * Describes a file that can be compared, as listed by kpiFileManagerClient.FileCompareInfo. It
 * holds the file's identity, page count, partition, version and revision details.
 */
using System;

namespace alnevan.galnelio.kpi.domain.filemanager
{
    public class CompareFileTarget
    {
        public Guid guid { get; set; }
        public long pageCount { get; set; }
        public long entityId { get; set; }
        public long partitionId { get; set; }
        public string fileName { get; set; }
        public string version { get; set; }
        public DateTime created { get; set; }
        public string revision { get; set; }
        public DateTime revisionDate { get; set; }
        public string revisionTitle { get; set; }
        public FileRelationship relationship { get; set; }
        /// <summary>
        /// Ohter is the first member, with value 0, so a new instance reports Ohter until
        /// relationship is set.
        /// </summary>
        public enum FileRelationship
        {
            Ohter,
            Version,
            Revision,
            Self
        }
    }
}
