/*
 * A collection of query parameters that picks each item's concrete type from its stored property
 * name.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query
{
    [Bindable(true)]
    public class QueryParameters : PropertiedCollection<QueryParameter>
    {
        public QueryParameters(string collectionName) : base(collectionName, createQueryParameter)
        {
        }

        public QueryParameters(PropertyCollection properties) : base(properties, createQueryParameter)
        {
        }

        private static QueryParameter createQueryParameter(PropertyCollection properties)
        {
            // SubQuery and Parameter match the root names that SubQueryParameter and
            // ValueParameter give themselves; any other name yields null rather than a parameter.
            switch (properties.PropertyName)
            {
                case "SubQuery":
                    return new SubQueryParameter(properties);
                case "Parameter":
                    return new ValueParameter(properties);
                default:
                    return null;
            }
        }
    }
}
