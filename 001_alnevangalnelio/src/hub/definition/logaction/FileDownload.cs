/*
 * Log action with a Lock flag and an optional nested FileDownloadInclude. The include is kept both
 * as a typed object and as a nested collection under the Include key. onPropertiesSet rebuilds the
 * typed object when existing properties are loaded.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class FileDownload : LogAction<FileDownload>
    {
        /// <summary>
        /// Typed view of the nested Include collection; it stays null until Include is set or
        /// loaded.
        /// </summary>
        private FileDownloadInclude _include;

        [Bindable(true)]
        public bool Lock()
        {
            return Properties.BoolOrDefault(Names.Lock, false).Value;
        }

        public FileDownload Lock(bool fileLock)
        {
            Properties.Bool(Names.Lock, fileLock);
            return this;
        }

        [Bindable(true)]
        public FileDownloadInclude Include()
        {
            return _include;
        }

        /// <summary>
        /// Sets both the cached object and the stored nested collection. Passing null hands null to
        /// the property collection as well, so the two stay in step.
        /// </summary>
        public FileDownload Include(FileDownloadInclude include)
        {
            _include = include;
            Properties.Properties(Names.Include, include == null ? null : include.Properties);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection include = Properties.Properties(Names.Include);
            if(include != null)
            {
                _include = new FileDownloadInclude(include);
            }
        }

        private static class Names
        {
            public const string Lock = "Lock";
            public const string Include = "Include";
        }

        public FileDownload() : base("FileDownload")
        {
        }

        public FileDownload(PropertyCollection properties) : base(properties)
        {
        }
    }
}
