using alnevan.galnelio.scheduling.notification;
using alnevan.galnelio.task.notification;

namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// This class allows control of the scheduling of emails from <see cref="CreateActivityNotificationSettings"/>
    /// </summary>
    public class ActivityNotification : NotificationMessageScheduledItem
    {
        /// <summary>
        /// The date structure ot use from beginning date
        /// </summary>
        public BeginDateType BeginDateType { get; set; }
        /// <summary>
        /// The BLOX attribute used for the begin date of the notification
        /// </summary>
        public string BeginDateAttribute { get; set; }
        /// <summary>
        /// Reference to the source activity entity domain key
        /// </summary>
        public string ActivityEntityDomainKey { get; set; }
        /// <summary>
        /// The source activity entity ID.
        /// </summary>
        public long ActivityEntityId { get; set; }
        /// <summary>
        /// Reference to the participant 
        /// </summary>
        public string ParticipantDomainKey { get; set; }

        /// <summary/>
        public ActivityNotification()
        {
            // Default entity definition for new notifications; the copy constructor overwrites it
            // with the source value.
            base.EntityDef = "alnevan_Workflow.alnevan_ActivityNotification"; // Set by default
        }

        /// <summary/>
        public ActivityNotification(ActivityNotification activityNotification, bool copyKeys) : base(activityNotification, copyKeys)
        {
            // Copies the activity-specific fields after the base constructor has copied the
            // scheduled item fields, passing copyKeys through to it.
            this.ParticipantDomainKey = activityNotification.ParticipantDomainKey;
            this.ActivityEntityDomainKey = activityNotification.ActivityEntityDomainKey;
            // Assigned explicitly so a copy keeps the source EntityDef rather than the default set
            // by the parameterless constructor.
            this.EntityDef = activityNotification.EntityDef;
            this.ActivityEntityId = activityNotification.ActivityEntityId;
            this.BeginDateType = activityNotification.BeginDateType;
            this.BeginDateAttribute = activityNotification.BeginDateAttribute;
        }
    }
}
