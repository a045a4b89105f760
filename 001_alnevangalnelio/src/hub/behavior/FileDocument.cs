/*
 * Describes a file reference as two properties, a path and a FilePersistMode, each read and
 * written straight through the underlying PropertyCollection with chaining setters. The behaviors
 * in this namespace embed it as a nested section for their source and render files.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.behavior
{
    [Bindable(true)]
    public class FileDocument : Propertied
    {
        public static class Names
        {
            public const string FileDocument = "FileDocument";
            public const string Path = "Path";
            public const string PersistMode = "PersistMode";
        }

        public FileDocument(string name) : base(name) { }
        public FileDocument(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        [PathEditor]
        public string Path() => Properties.String(Names.Path);
        /// <summary>
        /// Setters return this, so a document can be configured in one chain such as
        /// Path(p).PersistMode(m).
        /// </summary>
        public FileDocument Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }
        /// <summary>
        /// The <see cref="FilePersistMode"/>; <see cref="FilePersistMode.Default"/> when not set.
        /// </summary>
        [Bindable(true)]
        public FilePersistMode PersistMode() => Properties.EnumOrDefault(Names.PersistMode, FilePersistMode.Default);
        public FileDocument PersistMode(FilePersistMode persistMode)
        {
            Properties.Enum(Names.PersistMode, persistMode);
            return this;
        }
    }
}
