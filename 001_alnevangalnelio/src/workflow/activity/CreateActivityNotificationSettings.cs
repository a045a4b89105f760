using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.condition;
using alnevan.galnelio.workflow.activity;

namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Activity settings related to created activity notifications <see cref="ActivityNotification"/>
    /// </summary>
    public class CreateActivityNotificationSettings : ActivitySettings
    {
        /// <summary>
        /// The role owner for the activity notification.  If a role owner or group is not specified, the role and group defined on the person will be used.
        /// </summary>
        public string OwnerRole { get; set; }

        /// <summary>
        /// The group owner for the activity notification.  If a role owner or group is not specified, the role and group defined on the person will be used.
        /// </summary>
        public string OwnerGroup { get; set; }
        
        /// <summary>
        /// Conditional structue to use when creating activity notifications.
        /// </summary>
        public List<Conditional> Conditions { get; set; }

        /// <summary>
        /// List of defined activity notifications to create when the "CreateActivityNotification" activity exceutes.
        /// </summary>
        public List<ActivityNotification> ActivityNotifications { get; set; }

        /// <summary/>
        public CreateActivityNotificationSettings()
        {
            // Both lists start empty so callers can add without null checks.
            this.ActivityNotifications = new List<ActivityNotification>();
            this.Conditions = new List<Conditional>();
        }

        /// <summary/>
        public CreateActivityNotificationSettings(CreateActivityNotificationSettings createActivityNotificationSettings, bool copyKeys)
        {
            this.OwnerRole = createActivityNotificationSettings.OwnerRole;
            this.OwnerGroup = createActivityNotificationSettings.OwnerGroup;

            // The copy always gets a non-null list, even when the source list is null.
            this.ActivityNotifications = new List<ActivityNotification>();
            if (createActivityNotificationSettings.ActivityNotifications != null)
            {
                foreach (ActivityNotification activityNotification in createActivityNotificationSettings.ActivityNotifications)
                {
                    // copyKeys decides whether each copied notification keeps its keys, through
                    // the ActivityNotification copy constructor.
                    this.ActivityNotifications.Add(new ActivityNotification(activityNotification, copyKeys));
                }
            }

            // Each condition is cloned so edits to the copy's conditions do not change the source.
            this.Conditions = new List<Conditional>();
            if ((createActivityNotificationSettings.Conditions != null) && (createActivityNotificationSettings.Conditions.Any()))
            {
                foreach (Conditional @when in createActivityNotificationSettings.Conditions)
                {
                    this.Conditions.Add(new Conditional(@when));
                }
            }
        }
    }
}
