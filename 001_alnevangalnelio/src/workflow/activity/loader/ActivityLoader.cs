/*
 * Converts Activity objects to and from XML "Activity" elements, with "Activities" as the list
 * element name, by overriding LoaderBase's read and write hooks. Reading maps the type alias,
 * parses the scalar fields, hands the first child of Settings to ActivitySettingsLoader, which
 * picks a concrete loader by element name, and passes When to ConditionalLoader. Writing mirrors
 * this: it wraps the settings XML in a Settings element and writes When only when there are
 * conditions.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class ActivityLoader : LoaderBase<Activity>
    {
        /**********************
         * Constructor
         **********************/
        public ActivityLoader()
            : base("Activity", "Activities")
        {
        }

        /**********************
         * LoaderBase Overrides
         **********************/

        protected override void createFromXml(XElement activityXml, Activity activity)
        {
            string typeString = activityXml.GetString("Type");
            // "WebHookNotification" is accepted as an alias and mapped to WebNotificationActivity before
            // parsing, so XML using that name still loads; writing always emits WebNotificationActivity.
            if (typeString == "WebHookNotification")
            {
                typeString = ActivityType.WebNotificationActivity.ToString();
            }

            // The type is parsed only after the alias mapping above, so the alias never reaches
            // EnumHelper.
            activity.ActivityType = EnumHelper<ActivityType>.Parse(typeString);
            activity.Name = activityXml.GetString("Name");
            activity.Mode = activityXml.GetEnum("Mode", ExecutionMode.Default);
            activity.UseSource = EnumHelper<BooleanType>.Parse(activityXml.GetString("UseSource"), BooleanType.Default);

            XElement settings = activityXml.Element("Settings");
            // Only the first child element of Settings is read and any others are ignored. An
            // element name that ActivitySettingsLoader does not recognise gives null Settings.
            if (settings != null && settings.Elements().Any())
            {
                activity.Settings = new ActivitySettingsLoader().CreateFromXml(settings.Elements().First());
            }

            ConditionalLoader loader = new ConditionalLoader();
            XElement conditions = activityXml.Element("When");
            if (conditions != null)
            {
                activity.When = loader.CreateListFromXml(conditions, true);
            }
        }

        protected override void createXml(Activity activity, XElement activityXml)
        {
            activityXml.SetValue("Type", activity.ActivityType.ToString());
            activityXml.SetValue("Name", activity.Name);
            activityXml.SetValue("Mode", activity.Mode, ExecutionMode.Default);
            activityXml.SetValue("UseSource", activity.UseSource, BooleanType.Default);

            // If ActivitySettingsLoader returns null for an unrecognised settings type,
            // XContainer.Add ignores the null and an empty Settings element is written. On
            // reading, that empty element fails the Elements().Any() test, so the activity comes
            // back with no settings.
            if (activity.Settings != null)
            {
                XElement settings = new XElement("Settings");
                settings.Add(new ActivitySettingsLoader().CreateXml(activity.Settings));
                activityXml.Add(settings);
            }

            // Conditions are written under "When", the same element name createFromXml looks for.
            if (activity.When != null && activity.When.Any())
            {
                ConditionalLoader conditionLoader = new ConditionalLoader();
                XElement conditionsXml = conditionLoader.CreateXmlFromList(activity.When, "When");
                activityXml.Add(conditionsXml);
            }
        }
    }
}
