/*
 * A collection of QueryParameterPath items. Both the named constructor and the wrapping
 * constructor use a factory that turns each stored property collection into a QueryParameterPath.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query
{
    public class QueryParameterPathCollection : PropertiedCollection<QueryParameterPath>
    {
        public QueryParameterPathCollection(string collectionName) : base(collectionName, createQueryParameterPath)
        {
        }

        public QueryParameterPathCollection(PropertyCollection properties) : base(properties, createQueryParameterPath)
        {
        }

        private static QueryParameterPath createQueryParameterPath(PropertyCollection properties)
        {
            return new QueryParameterPath(properties);
        }
    }
}
