/*
 * Holds the inputs and status of one entity flow run as plain get/set properties with no
 * validation or logic of their own. The Loader attribute names EntityFlowInstanceLoader, which
 * EntityFlowController uses to turn an instance into XML for the ProcessEntityFlow and
 * ProcessMultiEntityFlow commands. A copy constructor builds a new instance from an existing one.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.share;
using alnevan.galnelio.entityflow.loader;

namespace alnevan.galnelio.entityflow
{
    [Loader(typeof(EntityFlowInstanceLoader))]
    public class EntityFlowInstance : AppResourceBase
    {
        private string _targetApplication;
        private string _targetAppList;
        private string _targetStartStep;
        private string _domainShareId;
        private long _targetPartitionId;
        private long _entityId;
		private EntityKey _entityKey;
		private EntityKey _updateEntityKey;
        private EntityFlow _sourceEntityFlow;
        /// <summary>
        /// Nullable, so "not set" stays distinct from false.
        /// </summary>
        private bool? _isMultiProcess;
        private bool _returnNewEntity;
        private string _referenceIds;
        private string _hubPath;
        private string _targetHubPath;
		private EntityFlowEntityTransformResultCollection _entityTransformMap;
		private bool _processed;
        private bool _isDestinationDocumentSaved;
        private EntityData _parameterEntityData;

        public string TargetApplication
        {
            get { return _targetApplication; }
            set { _targetApplication = value; }
        }

        public string TargetAppList
        {
            get { return _targetAppList; }
            set { _targetAppList = value; }
        }
        public string TargetStartStep
        {
            get { return _targetStartStep; }
            set { _targetStartStep = value; }
        }

        public string DomainShareId
        {
            get { return _domainShareId; }
            set { _domainShareId = value; }
        }

        public long TargetPartitionId
        {
            get { return _targetPartitionId; }
            set { _targetPartitionId = value; }
        }

        public long EntityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        /// <summary>
        /// EntityIds is a single string, separate from the numeric EntityId; this class does not
        /// parse or interpret its format.
        /// </summary>
        public string EntityIds { get; set; }
        public string GroupPath { get; set; }

		public EntityKey EntityKey
		{
			get { return _entityKey; }
			set { _entityKey = value; }
		}

		public EntityKey UpdateEntityKey
		{
			get { return _updateEntityKey; }
			set { _updateEntityKey = value; }
		}

        public EntityFlow SourceEntityFlow
        {
            get { return _sourceEntityFlow; }
            set { _sourceEntityFlow = value; }
        }

        public bool? IsMultiProcess
        {
            get { return _isMultiProcess; }
            set { _isMultiProcess = value; }
        }

        public bool ReturnNewEntity
        {
            get { return _returnNewEntity; }
            set { _returnNewEntity = value; }
        }

        public string ReferenceIds
        {
            get { return _referenceIds; }
            set { _referenceIds = value; }
        }

        public string HubPath
        {
            get { return _hubPath; }
            set { _hubPath = value; }
        }

        public string TargetHubPath
        {
            get { return _targetHubPath; }
            set { _targetHubPath = value; }
        }

        public EntityFlowEntityTransformResultCollection EntityTransformMap
		{
			get { return _entityTransformMap; }
			set { _entityTransformMap = value; }
		}

		/// <summary>
		/// HasProcessed is backed by _processed and is only stored here; nothing in this class sets
		/// it.
		/// </summary>
		public bool HasProcessed
		{
			get { return _processed; }
			set { _processed = value; }
		}

        public bool IsDestinationDocumentSaved
        {
            get { return _isDestinationDocumentSaved; }
            set { _isDestinationDocumentSaved = value; }
        }

        public EntityData ParameterEntityData
        {
            get { return _parameterEntityData; }
            set { _parameterEntityData = value; }
        }

        public EntityFlowInstance()
        {
        }

        /// <summary>
        /// Copies an instance through the AppResourceBase copy constructor and then most of its
        /// properties. TargetPartitionId, IsMultiProcess, ReturnNewEntity, HasProcessed and
        /// ParameterEntityData are not assigned, so the copy keeps their defaults: 0, null, false,
        /// false and null.
        /// </summary>
        public EntityFlowInstance(EntityFlowInstance entityFlowInstance) :
            base(entityFlowInstance)
        {
            TargetApplication = entityFlowInstance.TargetApplication;
            TargetAppList = entityFlowInstance.TargetAppList;
            DomainShareId = entityFlowInstance.DomainShareId;
            EntityId = entityFlowInstance.EntityId;
            UpdateEntityKey = entityFlowInstance.UpdateEntityKey;
            // SourceEntityFlow is rebuilt through the EntityFlow copy constructor.
            // EntityTransformMap below is assigned the same collection object, so changes to that
            // map show through both instances.
            SourceEntityFlow = new EntityFlow(entityFlowInstance.SourceEntityFlow);
            ReferenceIds = entityFlowInstance.ReferenceIds;
            EntityKey = entityFlowInstance.EntityKey;
            HubPath = entityFlowInstance.HubPath;
            IsDestinationDocumentSaved = entityFlowInstance.IsDestinationDocumentSaved;
			EntityTransformMap = entityFlowInstance.EntityTransformMap;
            TargetHubPath = entityFlowInstance.TargetHubPath;
            TargetStartStep = entityFlowInstance.TargetStartStep;
            EntityIds = entityFlowInstance.EntityIds;
            GroupPath = entityFlowInstance.GroupPath;
        }
    }
}
