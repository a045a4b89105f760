/*
 * Describes moving documents from a source to a destination, optionally through a Mapper. Each
 * part is held twice: as a cached object returned by the getters, and as properties stored under
 * the Mapper, Source and Destination keys. Setters write both, and onPropertiesSet rebuilds the
 * cached objects from the stored keys, so a directive loaded from a property tree answers the same
 * getters as one built in code.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.hub.definition.mapper;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class DocumentTransferDirective : Directive
    {
        internal static class Names 
        {
            public const string DocumentTransfer = "DocumentTransfer";
            public const string Mapper = "Mapper";
            public const string Source = "Source";
            public const string Destination = "Destination";
        }

        [Bindable(true)]
        public Mapper Mapper()
        {
            return _mapper;
        }

        /// <summary>
        /// The mapper's properties are wrapped in an extra collection named Mapper before being
        /// stored, which is why onPropertiesSet reads back element 0 of that entry. For example,
        /// setting mapper M stores Mapper, then a Mapper wrapper, then M's properties.
        /// </summary>
        public DocumentTransferDirective Mapper(Mapper mapper)
        {
            if (mapper != null)
            {
                var properties = new PropertyCollection("Mapper");

                properties.Add(mapper.Properties);

                Properties.Properties(Names.Mapper, properties);
            }

            _mapper = mapper;

            return this;
        }

        [Bindable(true)]
        public DocumentTransferSource Source()
        {
            return _source;
        }          

        public DocumentTransferDirective Source(DocumentTransferSource source)
        {
            Properties.Properties(Names.Source, (source != null) ? source.Properties : null);
            _source = source;

            return this;
        }

        [Bindable(true)]
        public DocumentTransferDestination Destination()
        {
            return _destination;
        }

        public DocumentTransferDirective Destination(DocumentTransferDestination destination)
        {
            Properties.Properties(Names.Destination, (destination != null) ? destination.Properties : null);
            _destination = destination;

            return this;
        }

        public DocumentTransferDirective() : base(Names.DocumentTransfer){}
        public DocumentTransferDirective(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var mapperProperties = Properties.Properties(Names.Mapper);

            // Requires at least one child, so an empty Mapper entry leaves the cached mapper unset
            // instead of indexing past the end.
            if (mapperProperties?.Count > 0)
            {
                // Fully qualified because inside this class the name Mapper resolves to the Mapper
                // method, not the type; Create is given the first wrapped child.
                var mapper = alnevan.galnelio.hub.definition.mapper.Mapper.Create(mapperProperties[0]);
                _mapper = mapper;
            }

            var sourceProperties = Properties.Properties(Names.Source);

            // Source and destination are stored without a wrapper, so their entries are passed
            // whole to the constructors.
            if (sourceProperties != null)
            {
                _source = new DocumentTransferSource(sourceProperties);
            }

            var destinationProperties = Properties.Properties(Names.Destination);
            
            if (destinationProperties != null)
            {
                _destination = new DocumentTransferDestination(destinationProperties);
            }  
        }

        DocumentTransferSource _source;
        DocumentTransferDestination _destination;
        Mapper _mapper;
    }
}
