/*
 * A named collection of Query items. Both constructors share one factory that wraps each stored
 * property collection in a new Query.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query
{
    public class QueryCollection : PropertiedCollection<Query>
    {
        public QueryCollection(string collectionName) : base(collectionName, createQuery)
        {
        }

        public QueryCollection(PropertyCollection properties) : base(properties, createQuery)
        {
        }

        private static Query createQuery(PropertyCollection properties)
        {
            return new Query(properties);
        }
    }
}
