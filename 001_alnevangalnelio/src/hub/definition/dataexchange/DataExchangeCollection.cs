/*
 * Ordered collection of data exchanges whose items are built through DataExchange.Create, so
 * stored elements with an unknown name come back as null.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dataexchange
{
    public class DataExchangeCollection
        : PropertiedCollection<DataExchange>
    {
        public DataExchangeCollection(string collectionName)
            : base(collectionName, DataExchange.Create) { }
        public DataExchangeCollection(PropertyCollection properties)
            : base(properties, DataExchange.Create) { }
    }
}
