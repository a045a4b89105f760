/*
 * A typed list of manifest files: the static factory passed to the base class wraps each child
 * node as a FileDownloadManifestFile.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.file 
{
    public class FileDownloadManifestFileCollection : PropertiedCollection<FileDownloadManifestFile>
    {
        #region Construction
        public FileDownloadManifestFileCollection()
            : base(Names.ManifestFiles, createFileDownloadManifestFile)
        { }

        public FileDownloadManifestFileCollection(PropertyCollection properties)
            : base(properties, createFileDownloadManifestFile)
        { }
        #endregion

        #region Methods
        /// <summary>
        /// Static so the base constructor can take it as its creation callback before the instance
        /// exists.
        /// </summary>
        private static FileDownloadManifestFile createFileDownloadManifestFile(PropertyCollection properties)
        {
            return new FileDownloadManifestFile(properties);
        }
        #endregion

        #region Nested Types
        private static class Names
        {
            /// <summary>
            /// Name used only when the list is created with the parameterless constructor.
            /// </summary>
            public const string ManifestFiles = "ManifestFiles";
        }
        #endregion
    }
}
