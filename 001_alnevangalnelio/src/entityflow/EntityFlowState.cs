using System.Collections.Generic;

using alnevan.galnelio.entity;
using alnevan.galnelio.hub;
using alnevan.galnelio.message;

namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// Represents the state of an entity flow being executed.
    /// </summary>
    public class EntityFlowState
    {
        #region Properties
        private List<string> _errorMessages;
        private List<NotificationMessage> _statusMessages;
        private EntityFlowInstance _entityFlowInstance;
        private EntityFlowStatus _entityFlowStatus;
        private string _documentLabel;
        private long _sourceEntityId;
        private long _targetEntityId;
        private Entity _targetEntity;
        private IList<Entity> _targetEntities;
        private HubFlowState _hubFlowState;
        #endregion Properties

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <b>EntityFlowState</b> class with default values.
        /// </summary>
        public EntityFlowState()
        {
            // Both message lists start empty instead of null, so callers and the XML writer can
            // enumerate them directly.
            ErrorMessages = new List<string>();
            StatusMessages = new List<NotificationMessage>();
        }

        /// <summary>
        /// Initializes a new instance of the <b>EntityFlowState</b> class with values set
        /// from the provided EntityFlowState.
        /// </summary>
        /// <param name="state">EntityFlowState from which to set values</param>
        public EntityFlowState(EntityFlowState state)
        {
            // The error list is copied, but status messages start empty, so a copied state does
            // not carry the earlier status notifications.
            ErrorMessages = new List<string>(state.ErrorMessages);
            StatusMessages = new List<NotificationMessage>();
            // The instance and the hub flow state are shared by reference with the source state,
            // not copied.
            EntityFlowInstance = state.EntityFlowInstance;
            EntityFlowStatus = state.EntityFlowStatus;
            DocumentLabel = state.DocumentLabel;
            SourceEntityId = state.SourceEntityId;
            TargetEntityId = state.TargetEntityId;
            // The target entity is deep-copied. This copy constructor is always given
            // state.TargetEntity, even when it is null.
            TargetEntity = new Entity(state.TargetEntity, /* deepCopy */ true);
            // The list itself is new, but it holds the same Entity objects as the source. A null
            // list stays null.
            TargetEntities = state.TargetEntities != null ? new List<Entity>(state.TargetEntities) : null;
            HubFlowState = state.HubFlowState;
        }
        #endregion Construction

        #region ErrorMessages
        /// <summary>
        /// Error messages raised while executing the flow.
        /// </summary>
        public List<string> ErrorMessages
        {
            get { return _errorMessages; }
            set { _errorMessages = value; }
        }
        #endregion

        #region StatusMessages
        /// <summary>
        /// Status notifications raised while executing the flow.
        /// </summary>
        public List<NotificationMessage> StatusMessages
        {
            get { return _statusMessages; }
            set { _statusMessages = value; }
        }
        #endregion

        #region EntityFlowInstance
        /// <summary>
        /// The entity flow instance being executed.
        /// </summary>
        public EntityFlowInstance EntityFlowInstance
        {
            get { return _entityFlowInstance; }
            set { _entityFlowInstance = value; }
        }
        #endregion

        #region EntityFlowStatus
        /// <summary>
        /// The current status of the flow.
        /// </summary>
        public EntityFlowStatus EntityFlowStatus
        {
            get { return _entityFlowStatus; }
            set { _entityFlowStatus = value; }
        }
        #endregion

        #region DocumentLabel
        /// <summary>
        /// Label of the document involved in the flow.
        /// </summary>
        public string DocumentLabel
        {
            get { return _documentLabel; }
            set { _documentLabel = value; }
        }
        #endregion

        #region SourceEntityId
        /// <summary>
        /// Identifier of the source entity.
        /// </summary>
        public long SourceEntityId
        {
            get { return _sourceEntityId; }
            set { _sourceEntityId = value; }
        }
        #endregion

        #region TargetEntityId
        /// <summary>
        /// Identifier of the target entity.
        /// </summary>
        public long TargetEntityId
        {
            get { return _targetEntityId; }
            set { _targetEntityId = value; }
        }
        #endregion

        #region TargetEntity
        /// <summary>
        /// The target entity of the flow.
        /// </summary>
        public Entity TargetEntity
        {
            get { return _targetEntity; }
            set { _targetEntity = value; }
        }
        #endregion

        #region TargetEntities
        /// <summary>
        /// The target entities of the flow.
        /// </summary>
        public IList<Entity> TargetEntities
        {
            get { return _targetEntities; }
            set { _targetEntities = value; }
        }
        #endregion

        #region HubFlowState
        /// <summary>
        /// The hub flow state of the flow.
        /// </summary>
        public HubFlowState HubFlowState
        {
            get { return _hubFlowState; }
            set { _hubFlowState = value; }
        }
        #endregion
    }
}
