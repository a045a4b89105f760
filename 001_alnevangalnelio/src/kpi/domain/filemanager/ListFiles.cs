/*
 * Shapes a file manager folder listing and a bulk move request. ListFiles holds folders and files,
 * and each of them carries entity and partition ids, a path and a sync flag.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.filemanager
{
    public class ListFiles
    {
        public long entityId { get; set; }
        public long currentMarker { get; set; }
        public string projectPath { get; set; }
        public List<Folder> folders { get; set; }
        public List<File> files { get; set; }

        /// <summary>
        /// Both lists start empty, so after construction a listing with no folders or files can
        /// still be enumerated.
        /// </summary>
        public ListFiles()
        {
            folders = new List<Folder>();
            files = new List<File>();
        }
    }

    public class Folder
    {
        public long entityId { get; set; }
        public long partitionEntityId { get; set; }
        public string name { get; set; }
        public string path { get; set; }
        public bool syncIncluded { get; set; }
        public string partitionEntityDef { get; set; }

    }

    public class File
    {
        public long entityId { get; set; }
        public long partitionEntityId { get; set; }
        public string name { get; set; }
        public string checksum { get; set; }
        public long size { get; set; }
        public bool syncIncluded { get; set; }
        public string link { get; set; }
        public string path { get; set; }

    }

    /// <summary>
    /// Request body for kpiFileManagerClient.TryMoveBulk, naming the destination, the entity ids
    /// and whether they are directories.
    /// </summary>
    public class FileSyncBulkMoveInfo
    {
        public List<long> Entities;
        public bool IsDirectory
        {
            get;
            set;
        }
        public long Destination
        {
            get;
            set;
        }
        /// <summary>
        /// Keeps the caller's entities list itself rather than a copy, so changes made to that list
        /// before the post are sent.
        /// </summary>
        public FileSyncBulkMoveInfo(long destination, List<long> entities, bool isDirectory)
        {
            Destination = destination;
            Entities = entities;
            IsDirectory = isDirectory;
        }
    }
}
