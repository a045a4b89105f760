/*
 * Groups a currency, an ordered collection of dashboard entries and an optional initial dashboard
 * id over one property collection. The currency and the dashboards are cached in fields alongside
 * their child collections, named Currency and DashboardInfos. The dashboard collection is created
 * lazily on the first add, and onPropertiesSet restores both fields from stored children. Readers
 * get an empty ordered sequence rather than null when no dashboards exist.
 */
using alnevan.galnelio.currency;
namespace alnevan.galnelio.hub.dashboard
{
    using System.Linq;
    using System.Collections.Generic;

    using collection;
    using currency;
    using property;

    public class DashboardPartitionInfo : Propertied
    {
        private CurrencyInfo _currency;
        private PropertiedCollection<DashboardInfo> _dashboardInfos;

        public CurrencyInfo Currency()
        {
            return _currency;
        }

        public DashboardPartitionInfo Currency(CurrencyInfo currency)
        {
            _currency = currency;
            Properties.Properties("Currency", currency == null ? null : currency.Properties);
            return this;
        }

        public DashboardPartitionInfo DashboardInfo(DashboardInfo info)
        {
            createDashboardInfos();
            _dashboardInfos.Add(info);
            return this;
        }

        public IOrdered<DashboardInfo> DashboardInfos()
        {
            // Copies the field to a local so the null check and the return see the same reference.
            var c = _dashboardInfos;
            return c == null ? OrderedHelper<DashboardInfo>.Empty : c;
        }

        public DashboardPartitionInfo DashboardInfos(IEnumerable<DashboardInfo> infos)
        {
            // Null or empty input leaves the collection uncreated, so no DashboardInfos child is
            // requested from Properties.New.
            if (infos != null && infos.Any())
            {
                createDashboardInfos();
                _dashboardInfos.AddRange(infos);
            }

            return this;
        }

        public DashboardPartitionInfo RemoveDashboardInfo(DashboardInfo info)
        {
            // Removing before anything was added does nothing.
            if (_dashboardInfos != null)
            {
                _dashboardInfos.Remove(info);
            }

            return this;
        }

        private void createDashboardInfos()
        {
            if (_dashboardInfos == null)
            {
                _dashboardInfos = new PropertiedCollection<DashboardInfo>(Properties.New("DashboardInfos"));
            }
        }

        public long? InitialDashboardId()
        {
            // Returns null when no InitialDashboardId is stored.
            return Properties.LongOrDefault("InitialDashboardId");
        }

        public DashboardPartitionInfo InitialDashboardId(long initialDashboardId)
        {
            Properties.Long("InitialDashboardId", initialDashboardId);
            return this;
        }

        public DashboardPartitionInfo() : base("DashboardPartitionInfo")
        {
        }

        public DashboardPartitionInfo(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var p = Properties.Properties("Currency");
            if (p != null)
            {
                _currency = new CurrencyInfo(p);
            }

            // A missing DashboardInfos child leaves the field null, which DashboardInfos() reports
            // as an empty sequence.
            _dashboardInfos = Properties.Properties("DashboardInfos")?.ToPropertiedCollection<DashboardInfo>();
        }
    }
}
