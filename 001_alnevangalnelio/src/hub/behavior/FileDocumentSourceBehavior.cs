/*
 * A persist behavior that names one source file through a nested FileDocument stored under the
 * "SourceFile" section. The document object is cached in a field. The setter, the lazy getter and
 * onPropertiesSet keep that field in step with the section.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.behavior
{
    #region FileDocumentSourceBehavior

    [Bindable(true)]
    public class FileDocumentSourceBehavior : PersistBehavior<FileDocumentSourceBehavior>
    {
        public static class Names
        {
            public const string FileDocumentSource = "FileDocumentSource";
            public const string SourceFile = "SourceFile";
        }

        private FileDocument _sourceFileDocument = null;

        public FileDocumentSourceBehavior() : base(Names.FileDocumentSource) { }
        public FileDocumentSourceBehavior(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public FileDocument SourceFile()
        {
            // Creates the section on first access, so the getter never returns null and callers
            // can set the path on the returned document in place.
            if (_sourceFileDocument == null)
            {
                _sourceFileDocument = new FileDocument(Properties.New(Names.SourceFile));
            }
            return _sourceFileDocument;
        }
        public FileDocumentSourceBehavior SourceFile(FileDocument fileDocument)
        {
            _sourceFileDocument = fileDocument;
            // The argument must not be null, because its Properties are read here.
            Properties.Properties(Names.SourceFile, fileDocument.Properties);
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var sourceFileProperties = Properties.Properties(Names.SourceFile);
            if (sourceFileProperties != null)
            {
                _sourceFileDocument = new FileDocument(sourceFileProperties);
            }
        }
    }

    #endregion
}
