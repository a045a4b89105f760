/*
 * Wraps a QueryFrom under the From key, giving a filter that starts from a marker id or a date
 * time. The cached QueryFrom is rebuilt from the From child in onPropertiesSet, and the setter
 * replaces it along with the child.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query
{
    public class QueryMarkerFilter : Propertied
    {
        private static class Names
        {
            public const string QueryMarkerFilter = "QueryMarkerFilter";
            public const string From = "From";
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var fromProperties = Properties.Properties(Names.From);
            if (fromProperties != null)
                _from = new QueryFrom(fromProperties);
        }

        private QueryFrom _from;

        public QueryFrom From()
        {
            return _from;
        }

        /// <summary>
        /// Null clears both the cached value and the stored child.
        /// </summary>
        public QueryMarkerFilter From(QueryFrom from)
        {
            _from = from;
            Properties.Properties(Names.From, from?.Properties);
            return this;
        }

        public QueryMarkerFilter() : base(QueryMarkerFilter.Names.QueryMarkerFilter)
        {
        }

        public QueryMarkerFilter(PropertyCollection properties) : base(properties)
        {
        }
    }
}
