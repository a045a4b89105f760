/*
 * Configures one guard with an enabled flag, an order number and a list of EntryTypeFilter items,
 * all stored in a property collection. The filter list is created lazily under the key
 * "CostUnitFilters", either when a filter is added or when the build step calls Prepare.
 * onPropertiesSet rebuilds the list from that same key, so the key must stay the same in both
 * places.
 */
#region Using Directives

using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

#endregion

namespace alnevan.galnelio.cost.feature.configuration
{
    [Bindable(true)]
    public class GuardConfiguration : Propertied, IBuild
    {
        public GuardConfiguration() : base("GuardConfiguration")
        {

        }

        public GuardConfiguration(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// The guard is disabled unless the flag was stored, and Order reads as 0 when unset.
        /// </summary>
        [Bindable(true)]
        public bool Enabled()
        {
            return Properties.BoolOrDefault("Enabled",false).Value;
        }

        public GuardConfiguration Enabled(bool enabled)
        {
            Properties.Bool("Enabled",enabled);
            return this;
        }

        [Bindable(true)]
        public int Order()
        {
            return Properties.IntOrDefault("Order", 0).Value;
        }
        public GuardConfiguration Order(int order)
        {
            Properties.Int("Order",order);
            return this;
        }

        /// <summary>
        /// Makes sure the backing list exists before adding, so the first call creates the
        /// "CostUnitFilters" entry.
        /// </summary>
        public GuardConfiguration CostUnitFilter(EntryTypeFilter filter)
        {
            createCostUnitFilters();
            _costUnitFilters.Add(filter);
            return this;
        }

        private void createCostUnitFilters()
        {
            if (null == _costUnitFilters)
            {
                _costUnitFilters = new EntryTypeFilterCollection(Properties.New("CostUnitFilters"));
            }
        }

        /// <summary>
        /// Does nothing when the list was never created or is empty. Otherwise the result of Remove
        /// is ignored, and this is returned for chaining.
        /// </summary>
        public GuardConfiguration Remove(EntryTypeFilter filter)
        {
            if (null != _costUnitFilters && _costUnitFilters.Any())
            {
                _costUnitFilters.Remove(filter);
            }

            return this;
        }

        [Bindable(true)]
        public IOrdered<EntryTypeFilter> CostUnitFilters()
        {
            return _costUnitFilters ?? OrderedHelper<EntryTypeFilter>.Empty;
        }

        /// <summary>
        /// Replaces the field only when stored filters exist. Otherwise any list already built is
        /// kept.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var costUnitFilterCollection = Properties.Properties("CostUnitFilters");
            if (null != costUnitFilterCollection)
            {
                _costUnitFilters = new EntryTypeFilterCollection(costUnitFilterCollection);
            }
        }

        /// <summary>
        /// Creates the empty filter list only if it is missing, so the list is present before
        /// building even when no filter was added.
        /// </summary>
        void IBuild.Prepare()
        {
            createCostUnitFilters();
        }

        private EntryTypeFilterCollection _costUnitFilters;
    }
}
