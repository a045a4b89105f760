using alnevan.galnelio.common;
using alnevan.galnelio.scheduling.notification.loader;
using alnevan.galnelio.task.notification;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    /// <summary>
    /// The loader utility for <see cref="ActivityNotification"/>.
    /// </summary>
    public class ActivityNotificationLoader : NotificationMessageScheduledItemLoader<ActivityNotification>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityNotificationLoader"/> class.
        /// </summary>
        public ActivityNotificationLoader()
            : base("ActivityNotification", "ActivityNotifications")
        {
        }

        /// <summary>
        /// Parse the xml and load the corresponding <see cref="ActivityNotification"/> instance.
        /// </summary>
        /// <param name="activityNotificationXml">The xml string.</param>
        /// <param name="activityNotification">The destination instance.</param>
        protected override void createFromXml(XElement activityNotificationXml, ActivityNotification activityNotification)
        {
            // The base loader fills the shared notification fields first; the fields below are
            // specific to activity notifications.
            base.createFromXml(activityNotificationXml, activityNotification);

            activityNotification.ActivityEntityDomainKey = activityNotificationXml.GetString("ActivityEntityDomainKey");
            activityNotification.ActivityEntityId = activityNotificationXml.GetLong("ActivityEntityId");
            activityNotification.ParticipantDomainKey = activityNotificationXml.GetString("ParticipantDomainKey");
            // A missing BeginDateType falls back to BeginDateType.Default.
            activityNotification.BeginDateType = activityNotificationXml.GetEnum<BeginDateType>("BeginDateType", BeginDateType.Default);
            activityNotification.BeginDateAttribute = activityNotificationXml.GetString("BeginDateAttribute");
        }

        /// <summary>
        /// Write the xml based on the given instance.
        /// </summary>
        /// <param name="activityNotification">The source <see cref="ActivityNotification"/> instance.</param>
        /// <param name="activityNotificationXml">The destination xml string.</param>
        protected override void createXml(ActivityNotification activityNotification, XElement activityNotificationXml)
        {
            base.createXml(activityNotification, activityNotificationXml);

            // The cast to object picks the general SetValue overload, so the enum is written
            // without a default value to compare against.
            activityNotificationXml.SetValue("BeginDateType", (object)activityNotification.BeginDateType);
            activityNotificationXml.SetValue("BeginDateAttribute", activityNotification.BeginDateAttribute);
            activityNotificationXml.SetValue("ActivityEntityId", activityNotification.ActivityEntityId);
            activityNotificationXml.SetValue("ActivityEntityDomainKey", activityNotification.ActivityEntityDomainKey);
            activityNotificationXml.SetValue("ParticipantDomainKey", activityNotification.ParticipantDomainKey);
        }
    }
}
