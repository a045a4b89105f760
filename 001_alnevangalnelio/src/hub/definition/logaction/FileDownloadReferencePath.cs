/*
 * Defines a labelled path entry and the collection type that holds a list of them. Each entry
 * stores Label and Path in its own property collection. The collection hands a factory to
 * PropertiedCollection, so nested entries it reads are wrapped as FileDownloadReferencePath
 * objects.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class FileDownloadReferencePath : Propertied
    {
        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public FileDownloadReferencePath Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public FileDownloadReferencePath Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        private static class Names
        {
            public const string ReferencePath = "ReferencePath";
            public const string Label = "Label";
            public const string Path = "Path";
        }

        public FileDownloadReferencePath() : base("ReferencePath")
        {
        }

        public FileDownloadReferencePath(PropertyCollection properties) : base(properties)
        {
        }
    }
    /// <summary>
    /// Ordered list of reference paths. When created empty it is named "ReferencePaths", the same
    /// key FileDownloadInclude uses for its nested collection.
    /// </summary>
    public class FileDownloadReferencePathCollection : PropertiedCollection<FileDownloadReferencePath>
    {
        private static class Names
        {
            public const string ReferencePaths = "ReferencePaths";
        }

        public FileDownloadReferencePathCollection() : base("ReferencePaths", createFileDownloadReferencePath)
        {
        }

        public FileDownloadReferencePathCollection(PropertyCollection properties) : base(properties,
                                                                                         createFileDownloadReferencePath)

        {
        }

        /// <summary>
        /// Factory handed to the base constructor; it turns each nested property collection it is
        /// given into an entry object.
        /// </summary>
        private static FileDownloadReferencePath createFileDownloadReferencePath(PropertyCollection properties)
        {
            return new FileDownloadReferencePath(properties);
        }
    }
}
