/*
 * Property-backed models for analytics dashboards and for the analytics configuration of a
 * partition. Each AnalyticsDashboard accessor pair reads or writes one named entry in the
 * inherited property collection, and the setters return the instance for chaining.
 * AnalyticsDashboardCollection wraps a nested collection and uses Create to turn each stored entry
 * into a dashboard. AnalyticsPartitionConfiguration holds dashboards and groups in nested
 * collections that are created lazily. Adding the first item creates the child collection under
 * its name, and onPropertiesSet rebuilds both wrappers when the object is loaded from existing
 * properties.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.group;
using alnevan.galnelio.property;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Each getter reads the same key literal its setter writes. When renaming, keep both literals
    /// identical, or stored values will no longer be found.
    /// </summary>
    public class AnalyticsDashboard : Propertied
    {
        public long? Id()
        {
            return Properties.LongOrDefault("Id");
        }

        public AnalyticsDashboard Id(long? id)
        {
            Properties.Long("Id", id);

            return this;
        }

        public string SecurityModel()
        {
            return Properties.String("SecurityModel");
        }

        public AnalyticsDashboard SecurityModel(string securityModel)
        {
            Properties.String("SecurityModel", securityModel);

            return this;
        }

        public IEnumerable<long> Groups()
        {
            // Holds group ids as longs, not group objects.
            return Properties.Longs("Groups");
        }

        public AnalyticsDashboard Groups(IEnumerable<long> groups)
        {
            Properties.Longs("Groups", groups);

            return this;
        }

        public string DashboardType()
        {
            return Properties.String("DashboardType");
        }

        public AnalyticsDashboard DashboardType(string dashboardType)
        {
            Properties.String("DashboardType", dashboardType);

            return this;
        }

        public string Name()
        {
            return Properties.String("Name");
        }

        public AnalyticsDashboard Name(string name)
        {
            Properties.String("Name", name);

            return this;
        }

        public string Label()
        {
            return Properties.String("Label");
        }

        public AnalyticsDashboard Label(string label)
        {
            Properties.String("Label", label);

            return this;
        }

        public DateTime? LastRefreshTime()
        {
            return Properties.DateTimeOrDefault("LastRefreshTime");
        }

        public AnalyticsDashboard LastRefreshTime(DateTime? lastRefreshTime)
        {
            Properties.DateTime("LastRefreshTime", lastRefreshTime);
            
            return this;
        }

        public string DefinitionContent()
        {
            return Properties.String("DefinitionContent");
        }

        public AnalyticsDashboard DefinitionContent(string definitionContent)
        {
            Properties.String("DefinitionContent", definitionContent);

            return this;
        }

        public string Uri()
        {
            return Properties.String("Uri");
        }

        public AnalyticsDashboard Uri(string uri)
        {
            Properties.String("Uri", uri);

            return this;
        }

        public int? DisplayOrder()
        {
            return Properties.IntOrDefault("DisplayOrder");
        }

        public AnalyticsDashboard DisplayOrder(int? displayOrder)
        {
            Properties.Int("DisplayOrder", displayOrder);

            return this;
        }

        public long? RefreshRequestedByContactEntityId()
        {
            return Properties.LongOrDefault("RefreshRequestedByContactEntityId");
        }

        public AnalyticsDashboard RefreshRequestedByContactEntityId(long? refreshRequestedByContactEntityId)
        {
            Properties.Long("RefreshRequestedByContactEntityId", refreshRequestedByContactEntityId);

            return this;
        }

        public DateTime? RefreshRequestedOn()
        {
            return Properties.DateTimeOrDefault("RefreshRequestedOn");
        }

        public AnalyticsDashboard RefreshRequestedOn(DateTime? refreshRequestedOn)
        {
            Properties.DateTime("RefreshRequestedOn", refreshRequestedOn);

            return this;
        }

        public AnalyticsDataScope? DataScope()
        {
            // Reads through EnumOrNull, so an unset scope comes back as null instead of as a
            // default member.
            return Properties.EnumOrNull<AnalyticsDataScope>("DataScope");
        }

        public AnalyticsDashboard DataScope(AnalyticsDataScope? dataScope)
        {
            // The type argument is the nullable enum, so a null scope can be passed through.
            Properties.Enum<AnalyticsDataScope?>("DataScope", dataScope);

            return this;
        }

        public string UrlQueryString()
        {
            return Properties.String("UrlQueryString");
        }

        public AnalyticsDashboard UrlQueryString(string urlQueryString)
        {
            Properties.String("UrlQueryString", urlQueryString);

            return this;
        }

        public static class Names
        {
            /// <summary>
            /// Same text as the name given in the parameterless constructor, but the two literals
            /// are separate, so changing one does not change the other.
            /// </summary>
            public const string Analytics = "Analytics";
        }

        public AnalyticsDashboard() : base("Analytics")
        {
        }

        public AnalyticsDashboard(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Handed to AnalyticsDashboardCollection as its per-item factory, so every stored entry is
        /// wrapped as a dashboard.
        /// </summary>
        public static AnalyticsDashboard Create(PropertyCollection properties)
        {
            return new AnalyticsDashboard(properties);
        }
    }

    public class AnalyticsDashboardCollection : PropertiedCollection<AnalyticsDashboard>
    {
        /// <summary>
        /// Starts a new named collection; the constructor below wraps one that already exists. Both
        /// wrap items through Create.
        /// </summary>
        public AnalyticsDashboardCollection(string collectionName) : base(collectionName, AnalyticsDashboard.Create)
        {
        }

        public AnalyticsDashboardCollection(PropertyCollection properties) : base(properties, AnalyticsDashboard.Create)
        {
        }

    }

    public class AnalyticsPartitionConfiguration : Propertied
    {
        /// <summary>
        /// Stays null until the first Dashboard call, or until loading finds a Dashboards entry.
        /// </summary>
        private AnalyticsDashboardCollection _dashboards;

        public IOrdered<AnalyticsDashboard> Dashboards()
        {
            // With no dashboards, returns the shared empty ordered set instead of null, so callers
            // can iterate without a check.
            return this._dashboards ?? OrderedHelper<AnalyticsDashboard>.Empty;
        }

        public AnalyticsPartitionConfiguration Dashboard(AnalyticsDashboard dashboard)
        {
            if (this._dashboards == null)
            {
                // New creates the nested Dashboards entry under this object's properties. The
                // wrapper is kept, so later adds go into the same entry.
                this._dashboards = new AnalyticsDashboardCollection(this.Properties.New("Dashboards"));
            }

            // Dashboards are appended in call order, with no duplicate check.
            this._dashboards.Add(dashboard);

            return this;
        }

        private GroupPropertiedCollection _groups;

        public IOrdered<GroupPropertied> Groups()
        {
            // Falls back to the shared empty set in the same way as Dashboards().
            return this._groups ?? OrderedHelper<GroupPropertied>.Empty;
        }

        public AnalyticsPartitionConfiguration Group(GroupPropertied group)
        {
            if (this._groups == null)
            {
                // Follows the same lazy path as dashboards, using a nested Groups entry.
                this._groups = new GroupPropertiedCollection(this.Properties.New("Groups"));
            }

            this._groups.Add(group);

            return this;
        }

        public AnalyticsPartitionConfiguration() : base("AnalyticsPartitionConfiguration")
        {
        }

        public AnalyticsPartitionConfiguration(PropertyCollection properties) : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            // Only entries that exist get wrappers. A missing one leaves its field null, and its
            // getter then returns the empty set.
            var dashboardsProperties = this.Properties.Properties("Dashboards");

            if (dashboardsProperties != null)
            {
                this._dashboards = new AnalyticsDashboardCollection(dashboardsProperties);
            }

            // Uses the same Groups key that Group writes, so loaded groups and newly added groups
            // share one collection.
            var collabGroupProperties = this.Properties.Properties("Groups");

            if (collabGroupProperties != null)
            {
                this._groups = new GroupPropertiedCollection(collabGroupProperties);
            }
        }
    }
}
