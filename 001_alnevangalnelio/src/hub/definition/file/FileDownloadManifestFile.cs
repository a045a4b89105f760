/*
 * One entry in a download manifest: the id of the file data plus the folder path and file name it
 * is placed under, each stored under its own literal key.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.file
{
    public class FileDownloadManifestFile : Propertied
    {
        #region Methods
        /// <summary>
        /// Uses Properties.Long without a default, unlike the OrDefault readers elsewhere, so the
        /// result for an unset id depends entirely on that call.
        /// </summary>
        public long FileDataId()
        {
            return Properties.Long("FileDataId");
        }

        public FileDownloadManifestFile FileDataId(long fileDataId)
        {
            Properties.Long("FileDataId", fileDataId);
            return this;
        }

        public string FolderPath()
        {
            return Properties.String("FolderPath");
        }

        public FileDownloadManifestFile FolderPath(string folderPath)
        {
            Properties.String("FolderPath", folderPath);
            return this;
        }

        public string FileName()
        {
            return Properties.String("FileName");
        }

        public FileDownloadManifestFile FileName(string fileName)
        {
            Properties.String("FileName", fileName);
            return this;
        }
        #endregion

        #region Construction
        public FileDownloadManifestFile()
            : base(Names.ManifestFile)
        { }

        public FileDownloadManifestFile(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        #region Nested Types
        private static class Names
        {
            /// <summary>
            /// Root name for new entries; FileDownloadManifestFileCollection wraps every stored
            /// child in this class whatever the child's name.
            /// </summary>
            public const string ManifestFile = "ManifestFile";
        }
        #endregion
    }
}
