/*
 * A property-backed list of feed definitions that also owns an optional list of filters kept under
 * a "Filters" node. Each stored child is turned into a typed feed by FeedDefFactory based on its
 * property name. The filter list is created lazily by Filter, restored in onPropertiesSet, and
 * guaranteed to exist after IBuild.Prepare.
 */
using System.ComponentModel;

using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.feed
{
    [Bindable(true)]
    public class FeedDefCollection : PropertiedCollection<FeedDef>, IBuild
    {
        private PropertiedCollection<Filter> _filters;

        #region Methods

        public FeedDefCollection Filter(Filter filter)
        {
            createFilters();
            _filters.Add(filter);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Filter> Filters()
        {
            return _filters ?? OrderedHelper<Filter>.Empty;
        }

        public FeedDefCollection RemoveFilter(Filter filter)
        {
            if (_filters != null)
            {
                _filters.Remove(filter);
            }

            return this;
        }

        private void createFilters()
        {
            if (_filters == null)
            {
                _filters = new PropertiedCollection<Filter>(Properties.New("Filters"));
            }
        }
        #endregion

        #region Construction
        public FeedDefCollection(string collectionName)
            : base(collectionName, FeedDefFactory.Create)
        { }

        public FeedDefCollection(PropertyCollection properties)
            : base(properties, FeedDefFactory.Create)
        { }
        #endregion

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // A missing Filters node leaves the field null, so Filters() returns OrderedHelper's
            // empty list.
            _filters = Properties.Properties("Filters")?.ToPropertiedCollection<Filter>(null);
        }

        #region IBuild
        void IBuild.Prepare()
        {
            createFilters();
        }
        #endregion
    }

    /// <summary>
    /// Maps a stored node's property name to its feed class. The strings must match each class's
    /// own root name; for example "Group" rebuilds a GroupDef. Any other name returns null. "Count"
    /// still yields the legacy CountDef, which EntityFeedDefConverter can turn into an aggregate.
    /// </summary>
    public static class FeedDefFactory
    {
        public static FeedDef Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Aggregate":
                    return new AggregateDef(properties);

                case "Count":
                    return new CountDef(properties);

                case "Group":
                    return new GroupDef(properties);
            }

            return null;
        }
    }
}
