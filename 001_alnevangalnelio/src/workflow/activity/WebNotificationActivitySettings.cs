/*
 * Holds the settings for an activity that sends a web notification: target URL and payload,
 * request timeout, retry and back-off policy, a credential configuration string, the activity
 * notifications to schedule, and the conditions in When. The default constructor fills in working
 * defaults. The copy constructor builds an independent copy: strings and numbers are assigned
 * directly, while each ActivityNotification and Conditional is rebuilt through its own copy
 * constructor into new lists. ActivitySettingsLoader reads and writes this type under the element
 * name "WebNotificationActivitySettings".
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.workflow.activity
{
    public class WebNotificationActivitySettings : ActivitySettings
    {
        /// <summary>
        /// Defaults are a 30 second timeout, exponential back-off on, a 2 second pause after a
        /// failure, 3 retries, both UseEntity flags off and empty lists; Url, Payload and
        /// CredentialConfiguration stay null.
        /// </summary>
        public WebNotificationActivitySettings()
        {
            Notifications = new List<ActivityNotification>();
            RequestTimeOutInSeconds = 30;
            UseExponentialBackOff = true;
            PauseBetweenFailureInSeconds = 2;
            UseEntityPayload = false;
            UseEntityUrl = false;
            MaxRetryAttempts = 3;
            When = new List<Conditional>();
        }

        /// <summary>
        /// The source is dereferenced at once, so it must not be null. copyKeys is passed to every
        /// copied ActivityNotification. A null Notifications or When on the source becomes an empty
        /// list here, so the copy never has null lists.
        /// </summary>
        public WebNotificationActivitySettings(WebNotificationActivitySettings webNotificationsActivitySettings, bool copyKeys)
        {
            Url = webNotificationsActivitySettings.Url;
            Payload = webNotificationsActivitySettings.Payload;
            RequestTimeOutInSeconds = webNotificationsActivitySettings.RequestTimeOutInSeconds;
            UseExponentialBackOff = webNotificationsActivitySettings.UseExponentialBackOff;
            PauseBetweenFailureInSeconds = webNotificationsActivitySettings.PauseBetweenFailureInSeconds;
            MaxRetryAttempts = webNotificationsActivitySettings.MaxRetryAttempts;
            UseEntityPayload = webNotificationsActivitySettings.UseEntityPayload;
            UseEntityUrl = webNotificationsActivitySettings.UseEntityUrl;
            CredentialConfiguration = webNotificationsActivitySettings.CredentialConfiguration;

            Notifications = new List<ActivityNotification>();
            if (webNotificationsActivitySettings.Notifications != null)
            {
                foreach (ActivityNotification activityNotification in webNotificationsActivitySettings.Notifications)
                {
                    Notifications.Add(new ActivityNotification(activityNotification, copyKeys));
                }
            }

            When = new List<Conditional>();
            // The Any() test only skips an empty loop; When is already a new empty list either
            // way.
            if (webNotificationsActivitySettings.When != null && webNotificationsActivitySettings.When.Any())
            {
                foreach (Conditional conditional in webNotificationsActivitySettings.When)
                {
                    When.Add(new Conditional(conditional));
                }
            }
        }

        /// <summary>
        /// Stored as long, unlike the decimal timeout and pause values.
        /// </summary>
        public long MaxRetryAttempts
        {
            get;
            set;
        }

        public List<ActivityNotification> Notifications
        {
            get;
            set;
        }

        /// <summary>
        /// Decimal, so fractional seconds such as 0.5 can be stored.
        /// </summary>
        public decimal PauseBetweenFailureInSeconds
        {
            get;
            set;
        }

        public string Payload
        {
            get;
            set;
        }

        public string CredentialConfiguration
        {
            get;
            set;
        }

        /// <summary>
        /// Request timeout in seconds
        /// </summary>
        public decimal RequestTimeOutInSeconds
        {
            get;
            set;
        }

        public string Url
        {
            get;
            set;
        }

        public bool UseEntityPayload
        {
            get;
            set;
        }

        public bool UseEntityUrl
        {
            get;
            set;
        }

        public bool UseExponentialBackOff
        {
            get;
            set;
        }

        /// <summary>
        /// Conditions attached to this web notification; the copy constructor clones each one.
        /// </summary>
        public List<Conditional> When
        { get; set; }
    }
}
