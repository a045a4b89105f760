/*
 * Fluent wrapper over the property collection inherited from Propertied: each value has a getter
 * that reads a named property and a setter that writes it and returns this for chaining. Missing
 * string values come back as empty strings and missing numbers as zero. LaunchTargetInfo is kept
 * twice, as an object in a field and as a nested property collection, and onPropertiesSet rebuilds
 * the object from the nested collection when properties are assigned.
 */
namespace alnevan.galnelio.account.preferences
{
    using System;
    using app.launch;
    using property;

    public class StartupApp :  Propertied
    {
        public string AppHostType()
        {
            return Properties.String("AppHostType") ?? string.Empty;
        }

        public StartupApp AppHostType(string appHostType)
        {
            Properties.String("AppHostType", appHostType);
            return this;
        }

        public string DomainKey()
        {
            return Properties.String("DomainKey") ?? string.Empty;
        }

        public StartupApp DomainKey(string domainKey)
        {
            Properties.String("DomainKey", domainKey);
            return this;
        }

        /// <summary>
        /// Returns the cached object, which is null if it was never set and no nested
        /// LaunchTargetInfo properties were loaded.
        /// </summary>
        public LaunchTargetInfo LaunchTargetInfo()
        {
            return _launchTargetInfo;
        }

        public StartupApp LaunchTargetInfo(LaunchTargetInfo launchTargetInfo)
        {
            _launchTargetInfo = launchTargetInfo;
            // Stores the target's own property collection under LaunchTargetInfo so it is written
            // along with this app's properties; passing null stores null.
            Properties.Properties("LaunchTargetInfo", launchTargetInfo != null ? launchTargetInfo.Properties : null);
            return this;
        }

        public string MenuKey()
        {
            return Properties.String("MenuKey") ?? string.Empty;
        }

        public StartupApp MenuKey(string menuKey)
        {
            Properties.String("MenuKey", menuKey);
            return this;
        }

        public long PartitionId()
        {
            // A missing PartitionId yields 0L through the default.
            return Properties.LongOrDefault("PartitionId", 0L).Value;
        }

        public StartupApp PartitionId(long partitionId)
        {
            Properties.Long("PartitionId", partitionId);
            return this;
        }

        public int SortOrder()
        {
            return Properties.IntOrDefault("SortOrder", 0).Value;
        }

        public StartupApp SortOrder(int sortOrder)
        {
            Properties.Int("SortOrder", sortOrder);
            return this;
        }

        public string TargetApp()
        {
            return Properties.String("TargetApp") ?? string.Empty;
        }

        public StartupApp TargetApp(string targetApp)
        {
            Properties.String("TargetApp", targetApp);
            return this;
        }

        public string TargetAppGroup()
        {
            return Properties.String("TargetAppGroup") ?? string.Empty;
        }

        public StartupApp TargetAppGroup(string targetAppGroup)
        {
            Properties.String("TargetAppGroup", targetAppGroup);
            return this;
        }

        /// <summary>
        /// Starts from a new property set, passing the name StartupApp to the base; the other
        /// constructor wraps an existing collection instead.
        /// </summary>
        public StartupApp() : base("StartupApp")
        {
        }

        public StartupApp(PropertyCollection properties) :  base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // If no nested LaunchTargetInfo exists, the field keeps whatever it held before rather
            // than being cleared.
            var launchTargetProperties = Properties.Properties("LaunchTargetInfo");

            if (launchTargetProperties != null)
            {
                _launchTargetInfo = new LaunchTargetInfo(launchTargetProperties);
            }
        }

        private LaunchTargetInfo _launchTargetInfo;
    }
}
