/*
 * Copies an ActivitySettings object by checking its runtime type and calling that type's copy
 * constructor, which builds new lists and nested objects. Activity's copy constructor uses this to
 * duplicate its Settings. Types whose constructors take copyKeys receive it; the rest are copied
 * without it.
 */
namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Static helper class with methods related to <see cref="ActivitySettings"/>
    /// </summary>
    public static class ActivitySettingsHelper
    {
        /// <summary>
        /// Returns a new object of the same concrete type as activitySettings, or null when the
        /// input is null or of a type not handled below.
        /// </summary>
        public static ActivitySettings Copy(ActivitySettings activitySettings, bool copyKeys)
        {
            if (activitySettings == null)
            {
                return null;
            }
            // Checks run in order and the first match wins, so a class derived from an
            // earlier-listed type would be copied as that base type only.
            if (activitySettings is CreateTaskActivitySettings)
            {
                return new CreateTaskActivitySettings(activitySettings as CreateTaskActivitySettings, copyKeys);
            }
            if (activitySettings is CreateActivityNotificationSettings)
            {
                return new CreateActivityNotificationSettings(activitySettings as CreateActivityNotificationSettings, copyKeys);
            }
            if (activitySettings is EntityTransformActivitySettings)
            {
                // These constructors take no copyKeys argument, so the flag has no effect on them.
                return new EntityTransformActivitySettings(activitySettings as EntityTransformActivitySettings);
            }
            if (activitySettings is InvokeMethodActivitySettings)
            {
                return new InvokeMethodActivitySettings(activitySettings as InvokeMethodActivitySettings);
            }
            if (activitySettings is SendForSignatureActivitySettings)
            {
                return new SendForSignatureActivitySettings(activitySettings as SendForSignatureActivitySettings, copyKeys);
            }
            if (activitySettings is CancelSignatureRequestActivitySettings)
            {
                return new CancelSignatureRequestActivitySettings(activitySettings as CancelSignatureRequestActivitySettings, copyKeys);
            }
            if (activitySettings is StepTransitionActivitySettings)
            {
                return new StepTransitionActivitySettings(activitySettings as StepTransitionActivitySettings);
            }
            if (activitySettings is UpdateTaskActivitySettings)
            {
                return new UpdateTaskActivitySettings(activitySettings as UpdateTaskActivitySettings);
            }
            if (activitySettings is ExecuteScriptActivitySettings)
            {
                return new ExecuteScriptActivitySettings(activitySettings as ExecuteScriptActivitySettings);
            }
            if (activitySettings is CloseTaskActivitySettings)
            {
                return new CloseTaskActivitySettings(activitySettings as CloseTaskActivitySettings);
            }
            if (activitySettings is WebNotificationActivitySettings)
            {
                return new WebNotificationActivitySettings(activitySettings as WebNotificationActivitySettings, copyKeys);
            }

            // A new ActivitySettings subclass needs its own branch above; otherwise copying an
            // Activity leaves its Settings null.
            return null;
        }
    }
}
