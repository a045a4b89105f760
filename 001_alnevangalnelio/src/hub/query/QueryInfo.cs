/*
 * A small propertied record that holds only a name, stored under the Name key of a collection
 * rooted as QueryInfo. The setter returns the instance so calls can chain.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query
{
    public class QueryInfo : Propertied
    {
        private static class Names 
        {
            public const string QueryInfo = "QueryInfo";
            public const string Name = "Name";
        }

        public QueryInfo() : base(QueryInfo.Names.QueryInfo)
        {
        }

        public QueryInfo(PropertyCollection properties) : base(properties)
        {
        }

        public string Name()
        {
            return Properties.String(QueryInfo.Names.Name);
        }

        public QueryInfo Name(string name)
        {
            Properties.String(QueryInfo.Names.Name, name);
            return this;
        }
    }
}
