/*
 * Flow item of kind DataQuery holding a query block, a set name and an event name. The query is
 * cached in a field next to its Query child, restored by onPropertiesSet and created empty by
 * IBuild.Prepare. Prepare also creates the return block inherited from Item.
 */
namespace alnevan.galnelio.hub.definition.activity.flow
{
    using property;
    using resourcebuilder;

    public class DataQueryItem : Item, IBuild
    {
        private DataQueryItemQuery _query;

        /// <summary>
        /// Internal so Item.Create can match stored property names against DataQuery and Set.
        /// </summary>
        internal static class Names
        {
            public const string DataQuery = "DataQuery";
            public const string Query = "Query";
            public const string Set = "Set";
            public const string Event = "Event";
        }

        public DataQueryItemQuery Query()
        {
            return _query;
        }

        public DataQueryItem Query(DataQueryItemQuery query)
        {
            Properties.Properties("Query", query == null ? null : query.Properties);
            _query = query;
            return this;
        }

        public string Name()
        {
            // Name reads the Set key, the same one Item.Set uses, so both accessors share one
            // value.
            return Properties.String(Names.Set);
        }

        public DataQueryItem Name(string name)
        {
            Properties.String(Names.Set, name);
            return this;
        }

        public string Event()
        {
            return Properties.String(Names.Event);
        }

        public DataQueryItem Event(string name)
        {
            Properties.String(Names.Event, name);
            return this;
        }

        public DataQueryItem() : base(Names.DataQuery)
        {
        }

        public DataQueryItem(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var p = Properties.Properties("Query");
            if (p != null)
            {
                _query = new DataQueryItemQuery(p);
            }
        }

        void IBuild.Prepare()
        {
            if (_query == null)
            {
                _query = new DataQueryItemQuery(Properties.New("Query"));
            }

            // _return is the protected field from Item, filled here so that after Prepare the
            // return block is non-null.
            if (_return == null)
            {
                _return = new ItemReturn(Properties.New("Return"));
            }
        }
    }
}
