/*
 * Holds one entry of an EntityDelete path list: a path string, edited with a path editor and used
 * as the entry's display label, and an Optional flag that is true unless stored otherwise.
 * EntityDeletePathCollection wraps a property set and produces EntityDeletePath objects through
 * its private factory.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.entity
{
    [Bindable(true)]
    public class EntityDeletePath: Propertied
    {
        public EntityDeletePath() : base(Names.Item) { }
        public EntityDeletePath(PropertyCollection properties) : base(properties) { }
        /// <summary>
        /// Builds from Clone() of the default's properties rather than from the default's own
        /// collection.
        /// </summary>
        public EntityDeletePath(AttributeDefault @default) : this(@default.Properties.Clone()) { }

        [Bindable(true)]
        [PathEditor]
        [DisplayLabel]
        public string Path() { return Properties.String("Path"); }
        public EntityDeletePath Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        [Bindable(true)]
        public bool Optional() {
            // A missing Optional key yields true, so every path counts as optional until false is
            // stored.
            return Properties.BoolOrDefault("Optional", true).Value;
        }
        public EntityDeletePath Optional(bool optional)
        {
            Properties.Bool("Optional", optional);
            return this;
        }
        private static class Names
        {
            public const string Item = "Item";
            public const string Path = "Path";
            public const string Optional = "Optional";
        }
    }

    public class EntityDeletePathCollection : PropertiedCollection<EntityDeletePath>
    {
        public EntityDeletePathCollection(string name) : base(name, createEntityDeletePath) { }
        public EntityDeletePathCollection(PropertyCollection properties) : base(properties, createEntityDeletePath) { }

        /// <summary>
        /// Factory handed to the base collection; it only wraps the given properties without
        /// reading them.
        /// </summary>
        private static EntityDeletePath createEntityDeletePath(PropertyCollection properties)
        {
            return new EntityDeletePath(properties);
        }
    }

}
