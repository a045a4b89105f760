/*
 * A collection of QueryInfo items. Both the named constructor and the existing-properties
 * constructor use one factory that wraps each stored property collection in a QueryInfo.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query
{
    public class QueryInfoCollection : PropertiedCollection<QueryInfo>
    {
        public QueryInfoCollection(string name) : base(name, createQueryInfo)
        {
        }

        public QueryInfoCollection(PropertyCollection properties) : base(properties, createQueryInfo)
        {
        }

        private static QueryInfo createQueryInfo(PropertyCollection properties)
        {
            return new QueryInfo(properties);
        }
    }
}
