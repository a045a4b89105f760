/*
 * Data source kind "Query" that wraps a Query object. The object is cached in _query and its
 * properties are stored under "Query", so the setter updates both and onPropertiesSet rebuilds the
 * cache from stored properties. A FetchDataSource can supply the query as JSON.
 */
using alnevan.galnelio.datasource.fetch;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.datasource
{
    [Bindable(true)]
    public class QueryDataSource : DataSourceBase
    {
        private Query? _query;

        public QueryDataSource()
            : base("QueryDataSource")
        {
        }

        public QueryDataSource(FetchDataSource fetchDataSource)
            : base("QueryDataSource")
        {
            // Accepts either "Query" or "query"; when both exist the capitalised key wins, because
            // || stops at the first hit.
            if (fetchDataSource.attributes.TryGetValue("Query", out var queryJson) ||
                fetchDataSource.attributes.TryGetValue("query", out queryJson))
            {
                // The JSON is turned into properties first, then wrapped in a Query and passed
                // through the setter so both the cache and the properties are filled.
                PropertyCollection queryProperties = PropertyCollection.ParseJson(queryJson);
                Query query = new Query(queryProperties);
                Query(query);
            }
        }

        public override string type => "Query";

        public QueryDataSource Label(string? label)
        {
            Properties.String("Label", label);
            return this;
        }

        public QueryDataSource Name(string? name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public Query? Query() => _query;

        public QueryDataSource Query(Query? query)
        {
            // Null clears the cache and passes null on as the stored "Query" properties.
            _query = query;
            Properties.Properties("Query", query?.Properties);
            return this;
        }

        public QueryDataSource(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection? queryProperties = Properties.Properties("Query");
            if (queryProperties != null)
            {
                _query = new Query(queryProperties);
            }
        }
    }
}
