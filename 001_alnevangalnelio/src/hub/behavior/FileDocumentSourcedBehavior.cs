/*
 * A persist behavior that pairs a source file with a render file, each a FileDocument in its own
 * nested section, plus a RenderEntityDataPath string. Both documents are cached in fields. The
 * getters create an empty section on first access, and the setters replace the field and the
 * section together. onPropertiesSet rebuilds the fields from whichever sections the loaded
 * properties contain.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.behavior
{
    #region FileDocumentSourcedBehavior

    [Bindable(true)]
    public class FileDocumentSourcedBehavior : PersistBehavior<FileDocumentSourcedBehavior>
    {
        public static class Names
        {
            public const string FileDocumentSourced = "FileDocumentSourced";
            public const string SourceFile = "SourceFile";
            public const string RenderFile = "RenderFile";
            public const string RenderEntityDataPath = "RenderEntityDataPath";
        }

        /// <summary>
        /// These fields mirror the "SourceFile" and "RenderFile" sections. They are null only until
        /// first access, a setter call or a load that carries the section.
        /// </summary>
        private FileDocument _sourceFileDocument = null;
        private FileDocument _renderFileDocument = null;

        public FileDocumentSourcedBehavior() : base(Names.FileDocumentSourced) { }
        public FileDocumentSourcedBehavior(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        [PathEditor]
        public string RenderEntityDataPath() => Properties.String(Names.RenderEntityDataPath);
        public FileDocumentSourcedBehavior RenderEntityDataPath(string path)
        {
            Properties.String(Names.RenderEntityDataPath, path);
            return this;
        }

        [Bindable(true)]
        public FileDocument SourceFile()
        {
            // The section is created lazily, so reading SourceFile on a fresh behavior adds an
            // empty "SourceFile" entry to the properties.
            if (_sourceFileDocument == null)
            {
                _sourceFileDocument = new FileDocument(Properties.New(Names.SourceFile));
            }
            return _sourceFileDocument;
        }
        public FileDocumentSourcedBehavior SourceFile(FileDocument fileDocument)
        {
            _sourceFileDocument = fileDocument;
            // Passing null throws here, because the document's Properties are read to store the
            // section.
            Properties.Properties(Names.SourceFile, fileDocument.Properties);
            return this;
        }
        [Bindable(true)]
        public FileDocument RenderFile()
        {
            if (_renderFileDocument == null)
            {
                _renderFileDocument = new FileDocument(Properties.New(Names.RenderFile));
            }
            return _renderFileDocument;
        }
        public FileDocumentSourcedBehavior RenderFile(FileDocument fileDocument)
        {
            _renderFileDocument = fileDocument;
            Properties.Properties(Names.RenderFile, fileDocument.Properties);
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
            // Each section is checked on its own, so a collection holding only "SourceFile" leaves
            // the render field as it was.
            var renderFileProperties = Properties.Properties(Names.RenderFile);
            if (renderFileProperties != null)
            {
                _renderFileDocument = new FileDocument(renderFileProperties);
            }
        }
    }

    #endregion
}
