/*
 * Describes a calendar through its identity, name, owner, sharing settings, scope and an ordered
 * list of data sources, all kept in one property collection. Data sources are stored as child
 * collections under "DataSources". onPropertiesSet rebuilds them through DataSourceDefFactory,
 * which chooses the subclass by each child's name, while DataSource creates the list lazily on the
 * first add.
 */
using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.calendar {
    public class CalendarDef : Propertied {
        /// <summary>
        /// The getter is nullable and returns null when no Id is stored, while the setter only
        /// accepts a value.
        /// </summary>
        public long? Id() {
            return Properties.LongOrDefault("Id");
        }

        public CalendarDef Id(long id) {
            Properties.Long("Id", id);

            return this;
        }

        public bool IsShared() {
            return Properties.BoolOrDefault("IsShared", false) ?? false;
        }

        public CalendarDef IsShared(bool isShared) {
            Properties.Bool("IsShared", isShared);

            return this;
        }

        public string Name() {
            return Properties.String("Name");
        }

        public CalendarDef Name(string name) {
            Properties.String("Name", name);

            return this;
        }

        public long? OwnerId() {
            return Properties.LongOrDefault("OwnerId");
        }

        public CalendarDef OwnerId(long ownerId) {
            Properties.Long("OwnerId", ownerId);

            return this;
        }

        /// <summary>
        /// Group ids are stored as strings and parsed lazily when the result is enumerated; an
        /// entry that is not a valid long makes long.Parse throw. For example, stored "12" and "40"
        /// enumerate as 12 and 40.
        /// </summary>
        public IEnumerable<long> SharedGroups() {
            return Properties.Strings("SharedGroups", false).Select(s => long.Parse(s));
        }

        public CalendarDef SharedGroups(IEnumerable<long> sharedGroups) {
            // Each id is written as its ToString text; a null sequence makes Select throw.
            Properties.Strings("SharedGroups", sharedGroups.Select(s => s.ToString()), false);

            return this;
        }

        public CalendarDef DataSource(DataSourceDef dataSource) {
            createDataSources();
            _dataSources.Add(dataSource);

            return this;
        }

        private PropertiedCollection<DataSourceDef> _dataSources;

        public IOrdered<DataSourceDef> DataSources() {
            // Returns the empty ordered list rather than null when no data source list exists.
            return _dataSources ?? OrderedHelper<DataSourceDef>.Empty;
        }

        public CalendarDef RemoveDataSource(DataSourceDef dataSource) {
            _dataSources?.Remove(dataSource);

            return this;
        }

        private void createDataSources() {
            if (_dataSources == null) {
                _dataSources = new PropertiedCollection<DataSourceDef>(Properties.New("DataSources"));
            }
        }

        public bool? IsProjectScoped() {
            return Properties.BoolOrDefault("IsProjectScoped");
        }

        public CalendarDef IsProjectScoped(bool? isProjectScoped) {
            Properties.Bool("IsProjectScoped", isProjectScoped);

            return this;
        }

        public long? PartitionId() {
            return Properties.LongOrDefault("PartitionId");
        }

        public CalendarDef PartitionId(long? partitionId) {
            Properties.Long("PartitionId", partitionId);

            return this;
        }

        public CalendarDef() : base("CalendarDef") { }

        public CalendarDef(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet() {
            base.onPropertiesSet();

            // Replaces the list with the rebuilt one, or with null when no "DataSources" child is
            // stored.
            _dataSources = Properties.Properties("DataSources")?.ToPropertiedCollection(DataSourceDefFactory.Create);
        }
    }
}
