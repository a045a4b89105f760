/*
 * A persist behavior whose only setting is a path string stored under "Path", read and written
 * directly through the property collection with a chaining setter. The generic base supplies the
 * Name and PersistWhen setters, which return this type.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.behavior
{
    [Bindable(true)]
    public class FileDocumentSourcedParentBehavior : PersistBehavior<FileDocumentSourcedParentBehavior>
    {
        public static class Names
        {
            public const string FileDocumentSourcedParent = "FileDocumentSourcedParent";
            public const string Path = "Path";
        }

        public FileDocumentSourcedParentBehavior() : base(Names.FileDocumentSourcedParent) { }
        public FileDocumentSourcedParentBehavior(PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        [PathEditor]
        public string Path() => Properties.String(Names.Path);
        public FileDocumentSourcedParentBehavior Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }
    }
}
