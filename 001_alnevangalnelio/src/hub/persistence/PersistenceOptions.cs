/*
 * Provides one ready-made array of seventeen PersistenceOption values, each a Disable option, so a
 * caller can pass them together instead of listing them one by one.
 */
namespace alnevan.galnelio.hub.persistence
{
    public static class PersistenceOptions
    {
        /// <summary>
        /// The array is created once, when the type is first used, and the getter returns that same
        /// instance on every call. It holds exactly the seventeen options listed; any other
        /// PersistenceOption value is included only if it is added to this list.
        /// </summary>
        public static PersistenceOption[] DisableAllOptions { get; } = new[]
                                                                {
                                                                    PersistenceOption.DisableBehaviors,
                                                                    PersistenceOption.DisableDataStore,
                                                                    PersistenceOption.DisableDomainNotifications,
                                                                    PersistenceOption.DisablePortableViewRendering,
                                                                    PersistenceOption.DisableShadowing,
                                                                    PersistenceOption.DisableReferenceProcessing,
                                                                    PersistenceOption.DisableValidation,
                                                                    PersistenceOption.DisableDocumentSourcingProcessing,
                                                                    PersistenceOption.DisableCheckArchiving,
                                                                    PersistenceOption.DisableAggregateCalculation,
                                                                    PersistenceOption.DisableRootAggregateCalculation,
                                                                    PersistenceOption.DisableReferenceAggregateCalculation,
                                                                    PersistenceOption.DisableEntityEvents,
                                                                    PersistenceOption.DisableAutoSequencing,
                                                                    PersistenceOption.DisableDataConstraints,
                                                                    PersistenceOption.DisableAutoNumberProcessing,
                                                                    PersistenceOption.DisableUpdatePinProcessing,
                                                                };
    }
}
