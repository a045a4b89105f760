/*
 * Defines a group of filters kept in a lazily created collection under "Filters". Stored entries
 * are loaded back through FilterFactory.Create, and each filter is culturized along with the
 * group's own label.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.log.filter
{
    [Bindable(true)]
    public class FilterGroup : FilterGroupBase<FilterGroup>, IBuild
    {
        private PropertiedCollection<Filter> _filters;

        [Bindable(true)]
        public IOrdered<Filter> Filters() { return (IOrdered<Filter>)_filters ?? OrderedHelper<Filter>.Empty; }

        public FilterGroup Filter(Filter filter)
        {
            // Creates the "Filters" sub-collection on first use, so the add always has a target.
            createFilters();
            _filters.Add(filter);
            return this;
        }

        /// <summary>
        /// Does nothing when no filter collection was ever created.
        /// </summary>
        public FilterGroup RemoveFilter(Filter filter)
        {
            _filters?.Remove(filter);
            return this;
        }

        private void createFilters()
        {
            if (_filters == null)
                _filters = new PropertiedCollection<Filter>(Properties.New("Filters"));
        }

        public FilterGroup() : base("FilterGroup")
        {
        }
        public FilterGroup(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            _filters = Properties.Properties("Filters")?.ToPropertiedCollection(FilterFactory.Create);
        }
        protected override void culturize(Func<string, string> tokenizer)
        {
            base.culturize(tokenizer);
            if (_filters != null)
                foreach (var p in _filters)
                    p.Culturize(tokenizer);
        }

        /// <summary>
        /// Creates the empty "Filters" collection even when no filter has been added.
        /// </summary>
        void IBuild.Prepare()
        {
            createFilters();
        }
    }
}
