/*
 * Base for document sources, holding a name and an optional map directive in a property node. The
 * map is cached in a field and stored as a Map child node. The two are kept in step by the setters
 * and rebuilt in onPropertiesSet. Subclasses such as EntityDocumentSource add their own keys.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition {
    [Bindable(BindableSupport.Yes)]
    public class DocumentSource : Propertied {
        /// <summary>
        /// Cached view of the Map node; null until set or found in the tree.
        /// </summary>
        private MapDirective _mapDirective;
        public DocumentSource()
            : base("DocumentSource") {
        }
        /// <summary>
        /// The node name picks the subclass when read back by DocumentSourceCollection, for example
        /// Entity.
        /// </summary>
        public DocumentSource(string name)
            : base(name) {
        }
        public DocumentSource(PropertyCollection properties)
            : base(properties) {
        }

        [Bindable(BindableSupport.Yes)]
        public string Name() {
            return Properties.String("Name");
        }
        public DocumentSource Name(string name) {
            Properties.String("Name", name);

            return this;
        }

        [Bindable(BindableSupport.Yes)]
        public MapDirective Map() {
            return _mapDirective;
        }

        /// <summary>
        /// A null map clears both the field and the stored node.
        /// </summary>
        public DocumentSource Map(MapDirective map) {
            _mapDirective = map;

            Properties.Properties("Map", ((map != null) ? (map.Properties) : null));

            return this;
        }

        /// <summary>
        /// Wraps the given collection in a new MapDirective and stores that same collection as the
        /// Map node, so both refer to one tree.
        /// </summary>
        public DocumentSource Map(PropertyCollection properties) {
            _mapDirective = new MapDirective(properties);

            Properties.Properties("Map", (properties));

            return this;
        }

        /// <summary>
        /// Replaces the cached map only when a Map node exists.
        /// </summary>
        protected override void onPropertiesSet() {
            base.onPropertiesSet();

            var map = Properties.Properties("Map");

            if (map != null) {
                _mapDirective = new MapDirective(map);
            }
        }

        public static class Names {
            public const string DocumentSource = "DocumentSource";
        }
    }
}
