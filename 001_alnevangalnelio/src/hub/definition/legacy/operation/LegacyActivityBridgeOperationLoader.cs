/*
 * Reads and writes the activity-specific parts of a LegacyActivityBridgeOperation, and
 * LegacyHubOperationLoader calls it for ActivityBridge elements. Type, Name and Mode are simple
 * values. Settings is a wrapper element around one settings element handled by
 * ActivitySettingsLoader. When is a condition list handled by ConditionalLoader.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.activity;
using alnevan.galnelio.workflow.activity.loader;

namespace alnevan.galnelio.hub.definition.legacy.operation
{
    public class LegacyActivityBridgeOperationLoader
    {
        public LegacyActivityBridgeOperationLoader()
        {
        }

        public void CreateFromXml(XElement activityXml, LegacyActivityBridgeOperation activity)
        {
            activity.ActivityType = EnumHelper<ActivityType>.Parse(activityXml.GetString("Type"));
            activity.Name = activityXml.GetString("Name");
            activity.Mode = activityXml.GetEnum("Mode", ExecutionMode.Default);

            var settingsXml = activityXml.Element("Settings");

            // Only the first child of Settings is loaded and any further children are ignored. An
            // absent or empty Settings element leaves Settings as it was.
            if (settingsXml != null && settingsXml.Elements().Any())
            {
                var settingsLoader = new ActivitySettingsLoader();
                activity.Settings = settingsLoader.CreateFromXml(settingsXml.Elements().First());
            }

            var conditionalLoader = new ConditionalLoader();
            var whenXml = activityXml.Element("When");
            // Without a When element the operation keeps its existing list, which the
            // parameterless constructor creates empty.
            if (whenXml != null)
            {
                activity.When = conditionalLoader.CreateListFromXml(whenXml, false);
            }
        }

        public void CreateXml(LegacyActivityBridgeOperation activity, XElement activityXml)
        {
            activityXml.SetValue("Type", activity.ActivityType.ToString());
            activityXml.SetValue("Name", activity.Name);
            // Passes ExecutionMode.Default as the default value, the same fallback CreateFromXml
            // reads Mode with.
            activityXml.SetValue("Mode", activity.Mode, ExecutionMode.Default);

            if (activity.Settings != null)
            {
                var settings = new XElement("Settings");
                settings.Add(new ActivitySettingsLoader().CreateXml(activity.Settings));
                activityXml.Add(settings);
            }

            if (activity.When != null && activity.When.Any())
            {
                var loader = new ConditionalLoader();
                var when = loader.CreateXmlFromList(activity.When, "When");
                activityXml.Add(when);
            }
        }
    }
}
