/*
 * Query for queried data links, adding a Prepare step that creates the inherited explicits, sorts,
 * groupings, parameters and processors collections so that all of them exist.
 */
using System.ComponentModel;

using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.datalink
{
    [Bindable(true)]
    public class QueriedDataLinkQuery
        : Query
    {
        private static class Names
        {
            public const string Query = nameof(Query);
        }

        public QueriedDataLinkQuery() { }
        public QueriedDataLinkQuery(PropertyCollection properties) : base(properties) { }
        public QueriedDataLinkQuery(Query query) : base(query) { }
        
        public void Prepare()
        {
            createExplicits();
            createSorts();
            createGroupings();
            createParameters();
            createProcessors();
        }
    }
}
