/*
 * Reads and writes CreateActivityNotificationSettings: the owner role and group, a list of
 * ActivityNotification entries and a list of conditions. Notifications go through
 * ActivityNotificationLoader and conditions through ConditionalLoader. Each child list is read
 * only when its element is present and written only when the list has entries.
 */
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    /// <summary>
    /// The loader utility for <see cref="CreateActivityNotificationSettings"/>.
    /// </summary>
    public class CreateActivityNotificationSettingsLoader : LoaderBase<CreateActivityNotificationSettings>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateActivityNotificationSettingsLoader"/> class.
        /// </summary>
        public CreateActivityNotificationSettingsLoader()
            : base("CreateActivityNotificationSettings", "CreateActivityNotificationSettings")
        {
        }

        /// <summary>
        /// Parse the xml and load the corresponding <see cref="CreateActivityNotificationSettings"/> instance.
        /// </summary>
        /// <param name="createTaskActivitySettingsXml">The xml string.</param>
        /// <param name="createTaskActivitySettings">The destination instance.</param>
        protected override void createFromXml(XElement createTaskActivitySettingsXml, CreateActivityNotificationSettings createTaskActivitySettings)
        {
            createTaskActivitySettings.OwnerRole = createTaskActivitySettingsXml.GetString("OwnerRole");
            createTaskActivitySettings.OwnerGroup = createTaskActivitySettingsXml.GetString("OwnerGroup");

            // When the ActivityNotifications element is absent, the property is not assigned and
            // keeps whatever value the new settings object started with.
            XElement activityNotifications = createTaskActivitySettingsXml.Element("ActivityNotifications");
            if (activityNotifications != null)
            {
                ActivityNotificationLoader loader = new ActivityNotificationLoader();
                // Each "ActivityNotification" child is loaded by ActivityNotificationLoader, which
                // reads the base scheduled-item fields and then the fields specific to activity
                // notifications.
                createTaskActivitySettings.ActivityNotifications = loader.CreateListFromXml(activityNotifications, "ActivityNotification").ToList();
            }

            // The XML element is named "When", but its contents go into the Conditions property.
            ConditionalLoader conditionLoader = new ConditionalLoader();
            XElement whens = createTaskActivitySettingsXml.Element("When");
            if (whens != null)
            {
                createTaskActivitySettings.Conditions = conditionLoader.CreateListFromXml(whens);
            }

        }

        /// <summary>
        /// Write the xml based on the given instance.
        /// </summary>
        /// <param name="createActivityNotificationSettings">The source <see cref="CreateActivityNotificationSettings"/> instance.</param>
        /// <param name="createActivityNotificationSettingsXml">The destination xml string.</param>
        protected override void createXml(CreateActivityNotificationSettings createActivityNotificationSettings, XElement createActivityNotificationSettingsXml)
        {
            createActivityNotificationSettingsXml.SetValue("OwnerRole", createActivityNotificationSettings.OwnerRole);
            createActivityNotificationSettingsXml.SetValue("OwnerGroup", createActivityNotificationSettings.OwnerGroup);

            // ActivityNotificationLoader's list name is "ActivityNotifications", the same element
            // createFromXml looks for, so a non-empty list reads back. An empty or null list
            // writes nothing.
            if (createActivityNotificationSettings.ActivityNotifications != null && createActivityNotificationSettings.ActivityNotifications.Any())
            {
                ActivityNotificationLoader activityNotificationLoader = new ActivityNotificationLoader();
                createActivityNotificationSettingsXml.Add(activityNotificationLoader.CreateListXml(createActivityNotificationSettings.ActivityNotifications));
            }

            // Written under "When" to match the element name read in createFromXml.
            if (createActivityNotificationSettings.Conditions != null && createActivityNotificationSettings.Conditions.Any())
            {
                ConditionalLoader conditionLoader = new ConditionalLoader();
                XElement conditionsXml = conditionLoader.CreateXmlFromList(createActivityNotificationSettings.Conditions, "When");
                createActivityNotificationSettingsXml.Add(conditionsXml);
            }
        }
    }
}
