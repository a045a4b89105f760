/*
 * Routes activity settings between their concrete types and the loader for each type. Reading
 * switches on the XML element's name. Writing tests the object's runtime type one check after
 * another. Both directions return null for anything they do not recognise. A new loader is created
 * on every call, so nothing is kept between calls.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    /// <summary>
    /// Activity Settings Loader
    /// </summary>
    public class ActivitySettingsLoader
    {
        /// <summary>
        /// create ActivitySettings from XML
        /// </summary>
        /// <param name="activitySettingsXml">The XML element</param>
        /// <returns>The ActivitySettings</returns>
        public ActivitySettings CreateFromXml(XElement activitySettingsXml)
        {
            // XName.ToString includes a namespace as "{namespace}Name", so an element in any XML
            // namespace matches none of the cases and falls through to null.
            switch (activitySettingsXml.Name.ToString())
            {
                // Each case string must equal the element name that the matching loader passes to
                // its LoaderBase constructor; otherwise settings written by CreateXml would not
                // read back. Several names differ from the class names: for example,
                // CreateTaskActivitySettings is stored as "CreateTaskSettings".
                case "CreateActivityNotificationSettings":
                    return new CreateActivityNotificationSettingsLoader().CreateFromXml(activitySettingsXml);

                case "CreateTaskSettings":
                    return new CreateTaskActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                case "EntityTransformSettings":
                    return new EntityTransformActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                case "InvokeMethodSettings":
                    return new InvokeMethodActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                case "StepTransitionSettings":
                    return new StepTransitionActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                case "SendForSignatureSettings":
                    return new SendForSignatureActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                case "CancelSignatureRequestSettings":
                    // "CancelSignatureRequestSettings" is the name
                    // CancelSignatureAcititySettingsLoader passes to its base constructor.
                    return new CancelSignatureAcititySettingsLoader().CreateFromXml(activitySettingsXml);

                case "UpdateTaskSettings":
                    return new UpdateTaskActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                case "ExecuteScriptSettings":
                    return new ExecuteScriptActivitySettingsLoader().CreateFromXml(activitySettingsXml);
                case "CloseTaskSettings":
                    return new CloseTaskActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                // Here the element name matches the class name WebNotificationActivitySettings
                // exactly.
                case "WebNotificationActivitySettings":
                    return new WebNotificationActivitySettingsLoader().CreateFromXml(activitySettingsXml);

                // ActivityLoader assigns this null to Activity.Settings, so an unknown settings
                // element is silently dropped.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Create Xml From ActivitySettings 
        /// </summary>
        /// <param name="activitySettings">The ActivitySettings</param>
        /// <returns>The XML element</returns>
        public XElement CreateXml(ActivitySettings activitySettings)
        {
            // The first matching is check wins. If one of these settings types ever derives from
            // another, the derived type's check must come before its base type's. A null argument
            // fails every check and reaches the final return null.
            if (activitySettings is CreateActivityNotificationSettings)
            {
                return new CreateActivityNotificationSettingsLoader().CreateXml(activitySettings as CreateActivityNotificationSettings);
            }

            if (activitySettings is CreateTaskActivitySettings)
            {
                return new CreateTaskActivitySettingsLoader().CreateXml(activitySettings as CreateTaskActivitySettings);
            }

            if (activitySettings is EntityTransformActivitySettings)
            {
                return new EntityTransformActivitySettingsLoader().CreateXml(activitySettings as EntityTransformActivitySettings);
            }

            if (activitySettings is InvokeMethodActivitySettings)
            {
                return new InvokeMethodActivitySettingsLoader().CreateXml(activitySettings as InvokeMethodActivitySettings);
            }

            if (activitySettings is StepTransitionActivitySettings)
            {
                return new StepTransitionActivitySettingsLoader().CreateXml(activitySettings as StepTransitionActivitySettings);
            }

            if (activitySettings is SendForSignatureActivitySettings)
            {
                return new SendForSignatureActivitySettingsLoader().CreateXml(activitySettings as SendForSignatureActivitySettings);
            }

            if (activitySettings is CancelSignatureRequestActivitySettings)
            {
                return new CancelSignatureAcititySettingsLoader().CreateXml(activitySettings as CancelSignatureRequestActivitySettings);
            }

            if (activitySettings is UpdateTaskActivitySettings)
            {
                return new UpdateTaskActivitySettingsLoader().CreateXml(activitySettings as UpdateTaskActivitySettings);
            }

            if (activitySettings is ExecuteScriptActivitySettings)
            {
                return new ExecuteScriptActivitySettingsLoader().CreateXml(activitySettings as ExecuteScriptActivitySettings);
            }
            if (activitySettings is CloseTaskActivitySettings)
            {
                return new CloseTaskActivitySettingsLoader().CreateXml(activitySettings as CloseTaskActivitySettings);
            }
            if (activitySettings is WebNotificationActivitySettings)
            {
                return new WebNotificationActivitySettingsLoader().CreateXml(activitySettings as WebNotificationActivitySettings);
            }
            // ActivityLoader passes this null to XElement.Add, which ignores it and leaves the
            // Settings element empty.
            return null;
        }
    }
}
