namespace alnevan.galnelio.hub.persistence
{
    /// <summary>
    /// Use to toggle persistence components
    /// </summary>
    public enum PersistenceOption
    {
        /// <summary>
        /// None is 0. Every other member is numbered implicitly, one apart, and not as bit flags,
        /// so options cannot be combined with bitwise OR and must be passed as separate values.
        /// Adding a member anywhere but the end shifts the numbers of the members after it, which
        /// changes any stored or serialized value. Some options interact.
        /// DisableReferenceProcessing overrides DisableShadowing. DisableValidation also stops
        /// behaviors and the automatic rounding of decimals. DisableAll is a value of its own, not
        /// the union of the other values. The Force options sit alongside their Disable
        /// counterparts, so a caller can pass both, and the result depends on how the persistence
        /// layer reads them.
        /// </summary>
        None = 0,

        /// <summary>
        /// Do not send notifications
        /// </summary>
        DisableDomainNotifications,

        /// <summary>
        /// Use old entity provider.  Don't make datastore call.
        /// </summary>
        DisableDataStore,

        /// <summary>
        /// Do not signal to hub to rebuilt pre-rendered visuals for entity and
        /// references and unshared markups stratified on entity id.
        /// </summary>
        DisablePortableViewRendering,

        /// <summary>
        /// Do not process shadow collections
        /// </summary>
        DisableShadowing,

        /// <summary>
        /// Do not process any remote entity references.
        /// </summary>
        /// <remarks>
        /// Overrides DisableShadowing option.
        /// </remarks>
        DisableReferenceProcessing,

        /// <summary>
        /// Do not do any validation including automatic rounding of 
        /// decimal values.
        /// </summary>
        /// <remarks>
        /// Also disables Behavior processing.
        /// </remarks>
        DisableValidation,

        /// <summary>
        /// Do not execute any behaviors.
        /// </summary>
        DisableBehaviors,

        /// <summary>
        /// Do not capture check archive audit log for CheckArchiveItem attributes.
        /// </summary>
        DisableCheckArchiving,

        /// <summary>
        /// Do not process the document sourcing.
        /// </summary>
        DisableDocumentSourcingProcessing,

        /// <summary>
        /// Do not perform aggregate calculation on data repository, root aggregate, or text search entries.
        /// </summary>
        DisableAggregateCalculation,

        /// <summary>
        /// Do not perform aggregate calculation on data repository or text search entries for root entity.
        /// </summary>
        DisableRootAggregateCalculation,

        /// <summary>
        /// Do not perform an aggregate calculation on data repository or text search entries for referenced entities.
        /// </summary>
        DisableReferenceAggregateCalculation,

        /// <summary>
        /// Do not process entity events.
        /// </summary>
        DisableEntityEvents,
    
        /// <summary>
        /// Do not process auto sequencing.
        /// </summary>
        DisableAutoSequencing,

        /// <summary>
        /// Disable data constraints
        /// </summary>
        DisableDataConstraints,

        /// <summary>
        /// Do not process the auto number sequencing.
        /// </summary>
        DisableAutoNumberProcessing,
        
        /// <summary>
        /// Do not process the reference sourcing during an update
        /// </summary>
        DisableUpdatePinProcessing,

        /// <summary>
        /// Disable all persistence options.
        /// </summary>
        DisableAll,

        /// <summary>
        /// Do not commit the store.
        /// </summary>
        DoNotCommit,

        /// <summary>
        /// Do not attempt to tokenize any existing instance row attributes.
        /// </summary>
        /// <remarks>
        /// This option is suitable when the expect result after the persist is new
        /// and there is no concern about stale tokens that need to be removed.
        /// </remarks>
        DoNotTokenizeExisting,

        /// <summary>
        /// Force the aggregate calculation.
        /// </summary>
        ForceAggregateCalculation,

        /// <summary>
        /// Force the auto sequencing.
        /// </summary>
        ForceAutoSequencing,

        /// <summary>
        /// Use CopyThenSwapMerge for persist
        /// </summary>
        UseBulkCopy,

        /// <summary>
        /// Allow empty value for Contact attribute.
        /// </summary>
        /// <remarks>
        /// This option is suitable for non-production purposes.
        /// </remarks>
        AllowEmptyContact,

        /// <summary>
        /// Not check uniqueness in entities which follows a tree hierarchy but
        /// inistead does in a parent-child relation of attributes and value.
        /// </summary>
        DisableCheckIsUniqueInHierarchy
    }
}
