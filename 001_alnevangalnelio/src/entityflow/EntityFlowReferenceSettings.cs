using alnevan.galnelio.entity;
using alnevan.galnelio.entityflow.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.entityflow
{
    /// <summary>
    /// Component to be placed in DocumentFlowState which defines references related to the source component
    /// when a flow is being executed.
    /// </summary>
    [Loader(typeof(EntityFlowReferenceSettingsLoader))]
    public class EntityFlowReferenceSettings
    {
        #region Properties
        /// <summary>
        /// These backing fields are plain values. The two Include flags are combined with the
        /// suppress flag only when read.
        /// </summary>
        private EntityKey _sourceKey;
        private bool _suppressReferenceLinking;
        private bool _useParentAsInitiatingDocument;
        private string _initiatingDocumentViewName;
        private bool _includeInitiatingReference;
        private bool _includeDestinationReference;
        #endregion Properties

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <b>EntityFlowReferenceSettings</b> structure with default values.
        /// </summary>
        public EntityFlowReferenceSettings()
        {
            // A new key is created so that SourceKey is never null on a default instance.
            SourceKey = new EntityKey();
        }

        /// <summary>
        /// Initializes a new instance of the <b>EntityFlowReferenceSettings</b> structure with values set
        /// from the provided "EntityFlowReferenceSettings".
        /// </summary>
        /// <param name="entityFlowReferenceSettings">EntityFlowReferenceSettings structure from which to set values</param>
        public EntityFlowReferenceSettings(EntityFlowReferenceSettings entityFlowReferenceSettings)
        {
            // The copy takes SourceKey, the suppress flag, the parent flag and the view name. Both
            // Include flags are copied from their stored values.
            SourceKey = new EntityKey(entityFlowReferenceSettings.SourceKey);
            SupressReferenceLinking = entityFlowReferenceSettings.SupressReferenceLinking;
            UseParentAsInitiatingDocument = entityFlowReferenceSettings.UseParentAsInitiatingDocument;
            InitiatingDocumentViewName = entityFlowReferenceSettings.InitiatingDocumentViewName;
            _includeInitiatingReference = entityFlowReferenceSettings._includeInitiatingReference;
            _includeDestinationReference = entityFlowReferenceSettings._includeDestinationReference;
        }
        #endregion Construction

        #region SourceKey
        /// <summary>
        /// Represents the Entity Key of the source document which will be the orginator of the flow.
        /// </summary>
        public EntityKey SourceKey
        {
            get { return _sourceKey; }
            set { _sourceKey = value; }
        }
        #endregion

        #region SupressReferenceLinking
        /// <summary>
        /// Represents the value for suppressing/creating the reference linking.
        /// </summary>
        /// <value>
        /// true to suppress references, false to have them created.
        /// </value>
        public bool SupressReferenceLinking
        {
            get { return _suppressReferenceLinking; }
            set { _suppressReferenceLinking = value; }
        }
        #endregion

        #region UseParentAsInitiatingDocument
        /// <summary>
        /// Represents the value for using the peer association instead of dependency to identify the initiating document
        /// of a document.  If no peer is found then the initiating document is treated as if it has no initiating parent.
        /// </summary>
        /// <value>
        /// true to use the peer association for an initiating document if found, false to use the dependency association.
        /// </value>
        public bool UseParentAsInitiatingDocument
        {
            get { return _useParentAsInitiatingDocument; }
            set { _useParentAsInitiatingDocument = value; }
        }
        #endregion
        #region InitiatingDocumentViewName
        /// <summary>
        /// Represents the default specific view name to use when copying a created document the destination.  This may, if left unset,
        /// be left to the controlling system to fill in based on the type being targeted.
        /// </summary>
        public string InitiatingDocumentViewName
        {
            get { return _initiatingDocumentViewName; }
            set { _initiatingDocumentViewName = value; }
        }
        #endregion
        #region IncludeInitiatingReference
        /// <summary>
        /// Represents the value for including the source document in a create reference action.
        /// </summary>
        /// <value>
        /// true to add the initiating document as a source reference for new documents.
        /// </value>
        public bool IncludeInitiatingReference
        {
            // Suppressing reference linking overrides this flag. The stored value is kept, so
            // clearing the suppress flag brings it back.
            get
            { return _includeInitiatingReference && !_suppressReferenceLinking; }
            set
            { _includeInitiatingReference = value; }
        }
        #endregion
        #region IncludeDestinationReference
        /// <summary>
        /// Represents the value for including the document created in the action as a destination reference to the source document.
        /// </summary>
        /// <value>
        /// true to add the new document as a destination reference for the document.
        /// </value>
        public bool IncludeDestinationReference
        {
            // Like IncludeInitiatingReference, this reads false whenever SupressReferenceLinking
            // is true, whatever was assigned.
            get
            { return _includeDestinationReference && !_suppressReferenceLinking; }
            set
            { _includeDestinationReference = value; }
        }
        #endregion
    }
}
