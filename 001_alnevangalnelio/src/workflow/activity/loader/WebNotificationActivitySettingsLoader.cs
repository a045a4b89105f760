/*
 * Maps WebNotificationActivitySettings to and from a WebNotificationActivitySettings element. It
 * covers a URL and a payload, retry, back-off, pause and timeout settings, two flags for taking
 * the URL or payload from the entity, a credential configuration name, an optional Notifications
 * list and an optional When condition list. The class is internal, so only code in the same
 * assembly can use it. Helper loaders for notifications and conditions are built inside each
 * method call.
 */
using System.Linq;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.workflow.activity.loader
{
    internal class WebNotificationActivitySettingsLoader : LoaderBase<WebNotificationActivitySettings>
    {
        public WebNotificationActivitySettingsLoader() : 
                base("WebNotificationActivitySettings", "WebNotificationActivitySettings")
        {
        }

        protected override void createFromXml(XElement webNotificationActivitySettingsXml, WebNotificationActivitySettings webNotificationActivitySettings)
        {
            webNotificationActivitySettings.Url = webNotificationActivitySettingsXml.GetString("Url");
            webNotificationActivitySettings.Payload = webNotificationActivitySettingsXml.GetString("Payload");
            // Numeric settings are read with GetLong and long fallbacks: 3 retries, a 2 second
            // pause and a 30 second timeout. Both entity flags fall back to false and back-off
            // falls back to true.
            webNotificationActivitySettings.MaxRetryAttempts = webNotificationActivitySettingsXml.GetLong("MaxRetryAttempts", 3L);
            webNotificationActivitySettings.UseExponentialBackOff = webNotificationActivitySettingsXml.GetBool("UseExponentialBackOff", true);
            webNotificationActivitySettings.PauseBetweenFailureInSeconds = webNotificationActivitySettingsXml.GetLong("PauseBetweenFailureInSeconds", 2L);
            webNotificationActivitySettings.RequestTimeOutInSeconds = webNotificationActivitySettingsXml.GetLong("RequestTimeOutInSeconds", 30L);
            webNotificationActivitySettings.UseEntityUrl = webNotificationActivitySettingsXml.GetBool("UseEntityUrl", false);
            webNotificationActivitySettings.UseEntityPayload = webNotificationActivitySettingsXml.GetBool("UseEntityPayload", false);
            // CredentialConfiguration is kept as a plain string with no default; this loader only
            // stores the name and does not resolve it.
            webNotificationActivitySettings.CredentialConfiguration = webNotificationActivitySettingsXml.GetString("CredentialConfiguration");

            // Notifications are read before conditions. Each block runs only when its element is a
            // direct child, and otherwise leaves the property as it was.
            XElement? notificationsXml = webNotificationActivitySettingsXml.Element("Notifications");
            if (notificationsXml != null)
            {
                var loader = new ActivityNotificationLoader();
                webNotificationActivitySettings.Notifications = loader.CreateListFromXml(notificationsXml, "Notification").ToList();
            }

            var conditionalLoader = new ConditionalLoader();
            XElement? whenElement = webNotificationActivitySettingsXml.Element("When");
            if (whenElement != null)
            {
                webNotificationActivitySettings.When = conditionalLoader.CreateListFromXml(whenElement, false);
            }
        }

		/// <summary>
		/// The defaults passed here match those used when reading: 30 for timeout, 2 for pause,
		/// 3 for retries and true for back-off.
		/// </summary>
		protected override void createXml(WebNotificationActivitySettings webNotificationActivitySettings, XElement webNotificationActivitySettingsXml)
        {
            webNotificationActivitySettingsXml.SetValue("Url", webNotificationActivitySettings.Url);
            webNotificationActivitySettingsXml.SetValue("Payload", webNotificationActivitySettings.Payload);
            // Elements are written in a different order from the reads in createFromXml; on the
            // way back in, each value is looked up by its element name.
            webNotificationActivitySettingsXml.SetValue("RequestTimeOutInSeconds", webNotificationActivitySettings.RequestTimeOutInSeconds, 30m);
            webNotificationActivitySettingsXml.SetValue("UseExponentialBackOff", webNotificationActivitySettings.UseExponentialBackOff, true);
            webNotificationActivitySettingsXml.SetValue("PauseBetweenFailureInSeconds", webNotificationActivitySettings.PauseBetweenFailureInSeconds, 2m);
            webNotificationActivitySettingsXml.SetValue("MaxRetryAttempts", webNotificationActivitySettings.MaxRetryAttempts, 3L);
            // The entity payload and entity URL flags pass false as the third argument, the same
            // fallback used when reading them.
            webNotificationActivitySettingsXml.SetValue("UseEntityPayload", webNotificationActivitySettings.UseEntityPayload, false);
            webNotificationActivitySettingsXml.SetValue("UseEntityUrl", webNotificationActivitySettings.UseEntityUrl, false);
            webNotificationActivitySettingsXml.SetValue("CredentialConfiguration", webNotificationActivitySettings.CredentialConfiguration);

            // An empty Notifications list writes nothing, just as a null list does, so the
            // resulting XML cannot tell the two apart.
            if ((webNotificationActivitySettings.Notifications != null) && (webNotificationActivitySettings.Notifications.Any()))
            {
                var loader = new ActivityNotificationLoader();
                XElement notificationsXml = loader.CreateListXml(webNotificationActivitySettings.Notifications, "Notifications", "Notification");
                webNotificationActivitySettingsXml.Add(notificationsXml);
            }
            // Conditions are written as a When element after Notifications, using the same child
            // names that createFromXml looks for.
            if (webNotificationActivitySettings.When != null && webNotificationActivitySettings.When.Any())
            {
                var conditionalLoader = new ConditionalLoader();
                XElement whenElement = conditionalLoader.CreateXmlFromList(webNotificationActivitySettings.When, "When");
                webNotificationActivitySettingsXml.Add(whenElement);
            }
        }
    }
}
