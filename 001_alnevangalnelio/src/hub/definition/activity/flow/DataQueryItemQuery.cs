/*
 * Query block of a DataQueryItem: a property collection named Query holding one Name string, which
 * DataQueryItem stores as its Query child.
 */
namespace alnevan.galnelio.hub.definition.activity.flow
{
    using property;

    public class DataQueryItemQuery : Propertied
    {
        private static class Names
        {
            public const string Query = "Query";
            public const string Name = "Name";
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public DataQueryItemQuery Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public DataQueryItemQuery() : base(Names.Query)
        {
        }

        public DataQueryItemQuery(PropertyCollection properties) : base(properties)
        {
        }
    }
}
