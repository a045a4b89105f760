/*
 * Pairs a HubInfo with the app, hub info name, partition and best-match flag it belongs to, all
 * stored as properties. The HubInfo is kept twice: as a typed field for reads and as a nested
 * property group that travels with the properties. onPropertiesSet rebuilds the field from that
 * group on load.
 */
using System;
using alnevan.galnelio.hub;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.internals.start
{
    public class HubInfoContainer : Propertied
    {
        /// <summary>
        /// Cached typed view of the HubInfo group. HubInfo() returns this field and does not read
        /// the properties again.
        /// </summary>
        private HubInfo _hubInfo;

        public string AppName()
        {
            return Properties.String("AppName");
        }

        public HubInfoContainer AppName(string appName)
        {
            Properties.String("AppName", appName);
            return this;
        }

        /// <summary>
        /// Null means the flag was never set, which is different from false.
        /// </summary>
        public bool? BestMatch()
        {
            return Properties.BoolOrDefault("BestMatch", null);
        }

        public HubInfoContainer BestMatch(bool? bestMatch)
        {
            Properties.Bool("BestMatch", bestMatch);
            return this;
        }

        public string HubInfoName()
        {
            return Properties.String("HubInfoName");
        }

        public HubInfoContainer HubInfoName(string hubInfoName)
        {
            Properties.String("HubInfoName", hubInfoName);
            return this;
        }

        public long? PartitionId()
        {
            return Properties.LongOrDefault("PartitionId", null);
        }

        public HubInfoContainer PartitionId(long? partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        public HubInfo HubInfo() {
            return _hubInfo;
        }

        /// <summary>
        /// Updates the field and the nested group together so they stay in step; passing null
        /// writes null to both.
        /// </summary>
        public HubInfoContainer HubInfo(HubInfo hubInfo) {
            _hubInfo = hubInfo;
            Properties.Properties("HubInfo", hubInfo != null ? hubInfo.Properties : null);
            return this;
        }

        #region Constructors

        public HubInfoContainer() : base("HubInfoContainer") { }

        public HubInfoContainer(PropertyCollection properties)
            : base(properties) { }

        #endregion

        /// <summary>
        /// When no HubInfo group is present, the field keeps its current value rather than being
        /// reset to null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var hubinfoprops = Properties.Properties("HubInfo");
            if (hubinfoprops != null) {
                _hubInfo = new HubInfo(hubinfoprops);
            }
        }

    }
}
