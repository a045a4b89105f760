/*
 * Describes a container of report manager apps: a label, a name and an ordered list of
 * ReportManagerAppInfo entries, all kept in the inherited property collection. Label and Name read
 * and write string keys directly. The app list lives in a child property set wrapped by a
 * ReportManagerAppInfoCollection, which is created on first add, replaced by the list setter or
 * rebuilt in onPropertiesSet. ReportManagerAppContainerInfoCollection holds many containers plus a
 * nullable partition id.
 */
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.report
{
    public class ReportManagerAppContainerInfo : Propertied
    {
        /// <summary>
        /// Null until an app is added, a list is assigned or a stored child set is loaded; readers
        /// get an empty ordered set instead of null.
        /// </summary>
        private ReportManagerAppInfoCollection _reportManagerAppInfos; // Not Required

        public ReportManagerAppContainerInfo() : base(Names.ReportManagerAppContainerInfo)
        {
        }

        public ReportManagerAppContainerInfo(PropertyCollection properties) : base(properties)
        {
        }

        public string Label()
        {
            return this.Properties.String(Names.Label);
        }

        public ReportManagerAppContainerInfo Label(string label)
        {
            this.Properties.String(Names.Label, label);
            return this;
        }

        public string Name()
        {
            return this.Properties.String(Names.Name);
        }

        public ReportManagerAppContainerInfo Name(string name)
        {
            this.Properties.String(Names.Name, name);
            return this;
        }

        /// <summary>
        /// Creates the child collection if it does not yet exist, then appends one app and returns
        /// this for chaining.
        /// </summary>
        public ReportManagerAppContainerInfo ReportManagerAppInfo(ReportManagerAppInfo targetInfo)
        {
            createReportManagerAppInfos();
            this._reportManagerAppInfos.Add(targetInfo);
            return this;
        }

        public IOrdered<ReportManagerAppInfo> ReportManagerAppInfos()
        {
            // Assigning to the interface type first gives ?? a type it shares with OrderedHelper's
            // Empty.
            IOrdered<ReportManagerAppInfo> reportManagerAppInfos = this._reportManagerAppInfos;
            return reportManagerAppInfos ?? OrderedHelper<ReportManagerAppInfo>.Empty;
        }

        /// <summary>
        /// Drops any current list and builds a new child collection from Properties.New before
        /// adding every given app, so this replaces rather than merges.
        /// </summary>
        public ReportManagerAppContainerInfo ReportManagerAppInfos(IEnumerable<ReportManagerAppInfo> reportManagerAppInfos)
        {
            this._reportManagerAppInfos = new ReportManagerAppInfoCollection(Properties.New(Names.ReportManagerAppInfos));
            this._reportManagerAppInfos.AddRange(reportManagerAppInfos);
            return this;
        }

        private void createReportManagerAppInfos()
        {
            if (this._reportManagerAppInfos != null)
            {
                return;
            }
            this._reportManagerAppInfos = new ReportManagerAppInfoCollection(Properties.New(Names.ReportManagerAppInfos));
        }

        /// <summary>
        /// Restores the app list from a ReportManagerAppInfos child when one is present; without
        /// one, the field keeps whatever it held before.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var reportManagerAppInfos = Properties.Properties(Names.ReportManagerAppInfos);
            if (reportManagerAppInfos != null)
            {
                _reportManagerAppInfos = new ReportManagerAppInfoCollection(reportManagerAppInfos);
            }
        }

        /// <summary>
        /// Key strings for the property collection; ReportManagerAppContainerInfo is the root name
        /// that a new, empty container passes to the base.
        /// </summary>
        private static class Names
        {
            public const string ReportManagerAppContainerInfo = "ReportManagerAppContainerInfo";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string ReportManagerAppInfos = "ReportManagerAppInfos";
        }
    }

    public class ReportManagerAppContainerInfoCollection : PropertiedCollection<ReportManagerAppContainerInfo>
    {
        public ReportManagerAppContainerInfoCollection(string name)
            : base(name, createReportManagerAppContainerInfo)
        {
        }

        public ReportManagerAppContainerInfoCollection(PropertyCollection properties)
            : base(properties, createReportManagerAppContainerInfo)
        {
        }

        /// <summary>
        /// The base is handed this factory so that each element's property set is wrapped as a
        /// ReportManagerAppContainerInfo.
        /// </summary>
        private static ReportManagerAppContainerInfo createReportManagerAppContainerInfo(PropertyCollection properties)
        {
            return new ReportManagerAppContainerInfo(properties);
        }

        /// <summary>
        /// Read as a nullable long from the collection's own properties, under a literal key rather
        /// than a Names entry.
        /// </summary>
        public long? PartitionId()
        {
            return this.Properties.LongOrDefault("PartitionId");
        }

        public ReportManagerAppContainerInfoCollection PartitionId(long? partitionId)
        {
            this.Properties.Long("PartitionId", partitionId);
            return this;
        }
    }
}
