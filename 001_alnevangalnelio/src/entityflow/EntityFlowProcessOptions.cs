using alnevan.galnelio.app;
using alnevan.galnelio.entity;
using System.Collections.Generic;

namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// Options that go with one flow run: the flows to integrate, the app info, the partition, and
    /// the references.
    /// </summary>
    public class EntityFlowProcessOptions
    {
        #region Properties
        /// <summary>
        /// Represents the set of references should be integrated with the flow.
        /// </summary>
        private List<EntityFlow> _entityFlows;

        /// <summary>
        /// App information for this process map.
        /// </summary>
        List<AppInfo> _appInfos;
        /// <summary>
        /// Entity partition identifier for this flow.
        /// </summary>
        private long _entityPartitionId;
        /// <summary>
        /// Null by default; it is only set when references are supplied.
        /// </summary>
        private Entity _references;
        #endregion Properties

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <b>EntityFlowProcessOptions</b> structure with default values.
        /// </summary>
        public EntityFlowProcessOptions()
        {
            EntityFlows = new List<EntityFlow>();
            AppInfos = new List<AppInfo>();
        }

        /// <summary>
        /// Initializes a new instance of the <b>EntityFlowProcessOptions</b> structure with values set
        /// from the provided EntityFlowProcessOptions
        /// </summary>
        /// <param name="processOptions">EntityFlowProcessOptions structure from which to set values</param>
        public EntityFlowProcessOptions(EntityFlowProcessOptions processOptions)
        {
            // Each flow is copied into a new list, so changing the copy's flows leaves the
            // original's flows untouched.
            EntityFlows = new List<EntityFlow>();
            foreach (EntityFlow entityFlow in processOptions.EntityFlows)
                EntityFlows.Add(new EntityFlow(entityFlow));

            // The AppInfos list is shared by reference with the source, so changes to it are seen
            // through both objects.
            AppInfos = processOptions.AppInfos;
            EntityPartitionId = processOptions.EntityPartitionId;
            // References is deep-copied only when present. Otherwise it stays null in the copy.
            if (processOptions.References != null)
            {
                References = new Entity(processOptions.References, /* deepCopy */ true);
            }
        }
        #endregion Construction

        #region EntityFlows
        /// <summary>
        /// Represents the set of references should be integrated with the flow.
        /// </summary>
        public List<EntityFlow> EntityFlows
        {
            get { return _entityFlows; }
            set { _entityFlows = value; }
        }
        #endregion EntityFlows

        #region AppInfos
        /// <summary>
        /// App Information for this flow.
        /// </summary>
        public List<AppInfo> AppInfos
        {
            get { return _appInfos; }
            set { _appInfos = value; }
        }
        #endregion

        #region EntityPartitionId

        /// <summary>
        /// Represents the entity partition identifier for this flow.
        /// </summary>
        public long EntityPartitionId
        {
            get { return _entityPartitionId; }
            set { _entityPartitionId = value; }
        }
        #endregion EntityFlow

        #region References

        /// <summary>
        /// Represents a set of references to integrate with the document and flow.
        /// </summary>
        public Entity References
        {
            get { return _references; }
            set { _references = value; }
        }
        #endregion References
    }
}
