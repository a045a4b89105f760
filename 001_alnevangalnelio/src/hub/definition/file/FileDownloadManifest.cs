/*
 * Describes a download package: a markups flag and an ordered list of manifest files, each naming
 * stored file data and where it is placed. The list is created on the first ManifestFile call or
 * restored in onPropertiesSet from a ManifestFiles node.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.file 
{
    public class FileDownloadManifest : Propertied
    {
        /// <summary>
        /// Null until a file is added or loaded; ManifestFiles() then returns OrderedHelper's empty
        /// list.
        /// </summary>
        private FileDownloadManifestFileCollection _manifestFiles;

        #region Methods
        public bool Markups()
        {
            return Properties.BoolOrDefault(Names.Markups, false).Value;
        }

        public FileDownloadManifest Markups(bool markups)
        {
            Properties.Bool(Names.Markups, markups);
            return this;
        }

        public IOrdered<FileDownloadManifestFile> ManifestFiles()
        {
            return _manifestFiles ?? OrderedHelper<FileDownloadManifestFile>.Empty;
        }

        public FileDownloadManifest ManifestFile(FileDownloadManifestFile manifestFile)
        {
            createManifestFiles();
            _manifestFiles.Add(manifestFile);
            return this;
        }

        /// <summary>
        /// Public, so callers can create the list before adding anything; repeated calls keep the
        /// first collection.
        /// </summary>
        public void createManifestFiles()
        {
            if (_manifestFiles == null)
            {
                _manifestFiles = new FileDownloadManifestFileCollection(Properties.New(Names.ManifestFiles));
            }
        }
        #endregion

        #region Construction
        /// <summary>
        /// The root node takes the name ManifestFiles, the same string used for the child list
        /// node.
        /// </summary>
        public FileDownloadManifest()
            : base(Names.ManifestFiles)
        { }

        public FileDownloadManifest(PropertyCollection properties)
            : base(properties)
        { }
        #endregion

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Without a stored ManifestFiles node the field stays null.
            var manifestFileProperties = Properties.Properties(Names.ManifestFiles);
            if (manifestFileProperties != null)
            {
                _manifestFiles = new FileDownloadManifestFileCollection(manifestFileProperties);
            }
        }

        #region Nested Types
        private static class Names
        {
            public const string ManifestFiles = "ManifestFiles";
            public const string Markups       = "Markups";
        }
        #endregion
    }
}
