/*
 * Holds one project's start-up data in a property collection: a nullable id, launch container
 * infos, and a menu, partition item, project info and operation permissions. Launch container
 * infos live in a child set wrapped by a cached collection, which its setter and onPropertiesSet
 * keep in step. The other four objects are serialized into properties and deserialized on every
 * read, with no cache.
 */
using alnevan.galnelio.app.launch;
using alnevan.galnelio.partition;
using alnevan.galnelio.property;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.kpi.account.internals.start
{
    public class StartProjectInfo : Propertied
    {
        #region Public Methods

        /// <summary>
        /// Returns null when no id is stored.
        /// </summary>
        public long? Id()
        {
            return Properties.LongOrDefault("Id", null);
        }

        public StartProjectInfo Id(long? id)
        {
            Properties.Long("Id", id);
            return this;
        }

        /// <summary>
        /// Returns the cached collection, which is null when none was set or loaded.
        /// </summary>
        public LaunchContainerInfoCollection LaunchContainerInfos()
        {
            return _launchContainerInfo;
        }

        /// <summary>
        /// Stores the collection's own property set under LaunchContainerInfos and caches it; a
        /// null argument writes null there and clears the cache.
        /// </summary>
        public StartProjectInfo LaunchContainerInfos(LaunchContainerInfoCollection launchContainerInfos)
        {
            Properties.Properties("LaunchContainerInfos", (launchContainerInfos == null) ? null : launchContainerInfos.Properties);
            _launchContainerInfo = launchContainerInfos;
            return this;
        }

        /// <summary>
        /// Each call deserializes Menu anew from its stored property; PartitionItem, Info and
        /// AppOperationPermissions are read the same way.
        /// </summary>
        public Menu Menu()
        {
            return Properties.Deserialize<Menu>("Menu");
        }

        /// <summary>
        /// Serializes the menu into the Menu property; later reads rebuild it from that stored
        /// form.
        /// </summary>
        public StartProjectInfo Menu(Menu menu)
        {
            Properties.Serialize("Menu", menu);
            return this;
        }

        public PartitionItem PartitionItem()
        {
            return Properties.Deserialize<PartitionItem>("PartitionItem");
        }

        public StartProjectInfo PartitionItem(PartitionItem partitionItem)
        {
            Properties.Serialize("PartitionItem", partitionItem);
            return this;
        }

        public alnevan.galnelio.kpi.domain.projects.ProjectInfo Info()
        {
            return Properties.Deserialize<alnevan.galnelio.kpi.domain.projects.ProjectInfo>("Info");
        }

        public StartProjectInfo Info(alnevan.galnelio.kpi.domain.projects.ProjectInfo projectInfo)
        {
            Properties.Serialize("Info", projectInfo);
            return this;
        }

        /// <summary>
        /// Deserializes the permissions object, with its operation names and flags, stored by the
        /// setter below.
        /// </summary>
        public AppOperationPermissions AppOperationPermissions()
        {
            return Properties.Deserialize<AppOperationPermissions>("AppOperationPermissions");
        }

        public StartProjectInfo AppOperationPermissions(AppOperationPermissions appOperationPermissions)
        {
            Properties.Serialize("AppOperationPermissions", appOperationPermissions);
            return this;
        }

        public StartProjectInfo()
            : base("StartProjectInfo")
        {
        }

        public StartProjectInfo(alnevan.galnelio.property.PropertyCollection properties)
            : base(properties)
        {
        }
        #endregion

        /// <summary>
        /// Rebuilds the launch container cache from the stored LaunchContainerInfos set after
        /// properties are assigned.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var launchContainerInfosProperties = Properties.Properties("LaunchContainerInfos");

            // Resets the cache to null when the LaunchContainerInfos set is absent, so loading
            // data without it drops any earlier value.
            _launchContainerInfo = launchContainerInfosProperties != null ? new LaunchContainerInfoCollection(launchContainerInfosProperties) : null;
        }

        #region Non-Public Members
        LaunchContainerInfoCollection _launchContainerInfo;

        #endregion
    }
}
