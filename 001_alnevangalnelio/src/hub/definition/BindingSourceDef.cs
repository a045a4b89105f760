/*
 * Defines a binding source: a name, an entity definition name, an optional partition, default maps
 * and create directives, all kept in one property tree. Each typed member is a view over a child
 * node of that tree. The collections and the partition are built lazily from new child nodes when
 * first written. They are rebuilt from existing nodes in onPropertiesSet.
 * BindingSourceDefCollection turns every child node of a collection into a BindingSourceDef.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.bindingsource;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
namespace alnevan.galnelio.hub.definition {
    public class BindingSourceDef : Propertied, IBuild {
        private static class Names {
            public const string BindingSource = "BindingSource";
            public const string Name = "Name";
            public const string EntityDef = "EntityDef";
            public const string DefaultMap = "DefaultMap";
            public const string CreateDirectives = "CreateDirectives";
            public const string Partition = "Partition";
        }
        private BindingSourceMapCollection _defaultMap;

        private Partition _partition;

        private DirectiveCollection _createDirectives;
        /// <summary>
        /// Returns whatever string is stored under the Name key; no default is applied.
        /// </summary>
        public string Name() {
            return Properties.String(Names.Name);
        }
        public BindingSourceDef Name(string name) {
            Properties.String(Names.Name, ( name));
            return this;
        }
        public string EntityDef() {
            return Properties.String(Names.EntityDef);
        }
        public BindingSourceDef EntityDef(string entityDef) {
            Properties.String(Names.EntityDef, ( entityDef));
            return this;
        }
        /// <summary>
        /// Lazily creates an empty Partition on first read through the setter, so the new
        /// partition's properties are also linked into the tree. After that, reads return the same
        /// instance.
        /// </summary>
        [Bindable(BindableSupport.Yes)]
        public Partition Partition() {
            if (_partition == null) {
                Partition(new Partition());
            }

            return _partition;
        }
        /// <summary>
        /// Keeps the typed field and the stored node in step; passing null stores a null node, but
        /// the next read of Partition() then creates a fresh empty one.
        /// </summary>
        public BindingSourceDef Partition(Partition partition) {
            _partition = partition;

            Properties.Properties(Names.Partition, ((partition != null) ? (partition.Properties) : null));

            return this;
        }
        /// <summary>
        /// Uses the BindingSource node name; the string overload lets callers choose another node
        /// name.
        /// </summary>
        public BindingSourceDef()
            : base(Names.BindingSource) {
        }
        public BindingSourceDef(string name)
            : base(name) {
        }
        public BindingSourceDef(PropertyCollection propertyCollection)
            : base(propertyCollection) {
        }
        /// <summary>
        /// Yields a shared empty sequence until a directive is added or Prepare runs, so callers
        /// never get null.
        /// </summary>
        public IOrdered<Directive> CreateDirectives() {
            return _createDirectives ?? OrderedHelper<Directive>.Empty;
        }
        /// <summary>
        /// The collection is created before the add so the first directive also creates the
        /// CreateDirectives child node.
        /// </summary>
        public BindingSourceDef CreateDirective(Directive directive) {
            createDirectives();

            _createDirectives.Add(directive);

            return this;
        }    
        public BindingSourceDef DefaultMap(BindingSourceMap map) {
            createMaps();

            _defaultMap.Add(map);

            return this;
        }
        /// <summary>
        /// Creates the DefaultMap child node only once; later calls keep the existing collection
        /// and its contents.
        /// </summary>
        private void createMaps() {
            if (_defaultMap == null) {
                _defaultMap = new BindingSourceMapCollection(Properties.New(Names.DefaultMap));
            }
        }
        /// <summary>
        /// Does nothing when no map collection exists yet, instead of creating an empty one.
        /// </summary>
        public BindingSourceDef RemoveDefaultMap(BindingSourceMap bindingSource) {
            _defaultMap?.Remove(bindingSource);

            return this;
        }
        public IOrdered<BindingSourceMap> Maps() {
            return _defaultMap ?? OrderedHelper<BindingSourceMap>.Empty;
        }

        /// <summary>
        /// Rebuilds each wrapper only when its node exists; a missing node leaves the current field
        /// as it was rather than clearing it.
        /// </summary>
        protected override void onPropertiesSet() {
            base.onPropertiesSet();

            var map = Properties.Properties(Names.DefaultMap);

            if (map != null) {
                _defaultMap = new BindingSourceMapCollection(map);
            }

            var createDirectives = Properties.Properties(Names.CreateDirectives);

            if (createDirectives != null) {
                _createDirectives = new DirectiveCollection(createDirectives);
            }

            var partition = Properties.Properties(Names.Partition);

            if (partition != null) {
                _partition = new Partition(partition);
            }
        }
        /// <summary>
        /// Makes sure both collections and their child nodes exist before a build step; the
        /// partition is not created here.
        /// </summary>
        void IBuild.Prepare() {
            createMaps();
            createDirectives();
        }
        private void createDirectives() {
            if (_createDirectives == null) {
                _createDirectives = new DirectiveCollection(Properties.New(Names.CreateDirectives));
            }
        }
    }

    /// <summary>
    /// Collection of binding source definitions read from or written to a named property node.
    /// </summary>
    public class BindingSourceDefCollection : PropertiedCollection<BindingSourceDef> {
        public BindingSourceDefCollection(string name) : base(name, createBindingSourceDef) {

        }

        public BindingSourceDefCollection(PropertyCollection properties) : base(properties, createBindingSourceDef) {

        }

        /// <summary>
        /// Every child node becomes a BindingSourceDef whatever its property name, unlike factories
        /// that switch on the name.
        /// </summary>
        private static BindingSourceDef createBindingSourceDef(PropertyCollection properties) {
            return new BindingSourceDef(properties);
        }
    }
}
