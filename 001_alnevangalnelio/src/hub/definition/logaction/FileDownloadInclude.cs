/*
 * Include settings for a file download: a References flag, a label and an ordered list of
 * FileDownloadReferencePath entries. The flag and the label live directly in the property
 * collection. The list is a FileDownloadReferencePathCollection over a nested collection named
 * "ReferencePaths". It is created lazily, on the first add or by IBuild.Prepare, and rebuilt from
 * loaded properties in onPropertiesSet.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.logaction
{
    [Bindable(true)]
    public class FileDownloadInclude : Propertied, IBuild
    {
        /// <summary>
        /// Stays null until a path is added, Prepare runs, or loaded properties contain
        /// ReferencePaths.
        /// </summary>
        private FileDownloadReferencePathCollection _fileDownloadReferencePaths;

        [Bindable(true)]
        public bool References()
        {
            return Properties.BoolOrDefault(Names.References, false).Value;
        }

        public FileDownloadInclude References(bool references)
        {
            Properties.Bool(Names.References, references);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public FileDownloadInclude Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        [Bindable(true)]
        public IOrdered<FileDownloadReferencePath> ReferencePaths()
        {
            // Assigning to the interface type first lets the null-coalescing operator fall back to
            // the shared empty ordered list, so callers get an empty list rather than null while
            // no path exists.
            IOrdered<FileDownloadReferencePath> ordered = _fileDownloadReferencePaths;
            return ordered ?? OrderedHelper<FileDownloadReferencePath>.Empty;
        }

        public FileDownloadInclude ReferencePath(FileDownloadReferencePath referencePath)
        {
            createReferencePaths();
            _fileDownloadReferencePaths.Add(referencePath);
            return this;
        }

        /// <summary>
        /// Creates the nested collection only once; later calls keep the existing list, so paths
        /// added earlier are not lost.
        /// </summary>
        public void createReferencePaths()
        {
            if (_fileDownloadReferencePaths == null)
            {
                _fileDownloadReferencePaths = new FileDownloadReferencePathCollection(Properties.New(Names.ReferencePaths));
            }
        }

        private static class Names
        {
            public const string Include = "Include";
            public const string Label = "Label";
            public const string References = "References";
            public const string ReferencePaths = "ReferencePaths";
        }

        public FileDownloadInclude() : base("Include")
        {
        }

        public FileDownloadInclude(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection referencePaths = Properties.Properties(Names.ReferencePaths);
            if(referencePaths != null)
            {
                _fileDownloadReferencePaths = new FileDownloadReferencePathCollection(referencePaths);
            }
        }

        /// <summary>
        /// Builder hook that makes sure the reference path list exists even when no path was added.
        /// </summary>
        void IBuild.Prepare()
        {
            createReferencePaths();
        }
    }
}
