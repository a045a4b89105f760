/*
 * An operation named Map that, once its properties are set, reads an optional Source child
 * collection into a MapOperationSource.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.inflow.optimized.map
{
    public class MapOperation : Operation
    {
        // FIELDS

        private MapOperationSource _source;

        // PROPERTY NAME

        private static class Names
        {
            public const string Map = "Map";
            public const string Source = "Source";
        }

        // CONSTRUCTOR - DEFAULT

        public MapOperation() :
            base(Names.Map) { }

        // CONSTRUCTOR - COPY

        public MapOperation(PropertyCollection properties) :
            base(properties) { }

        // METHOD - ON PROPERTIES SET

        protected override void onPropertiesSet()
        {
            // Base
            base.onPropertiesSet();
            
            // Source
            PropertyCollection sourceProperties = Properties.Properties(Names.Source);

            // With no Source child, _source keeps its value: null at first, or the value from an
            // earlier properties set.
            if(sourceProperties != null)
            {
                _source = new MapOperationSource(sourceProperties);
            }
        }
    }
}
