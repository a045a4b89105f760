/*
 * Wraps the account notification endpoints: a GET for summary info, a POST of ids that marks
 * notifications as read, and a GET and POST pair that loads and stores settings. Each method
 * returns the service call's task directly, without awaiting it.
 */
using alnevan.galnelio.notification;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.account.notification
{
    public class kpiNotificationClient : kpiClient
    {
        public kpiNotificationClient(kpiAccountClient kpiAccountClient) : base(kpiAccountClient)
        {
        }

        public Task<NotificationsInfo> Info()
        {
            var route = CreateDefaultRoute("host/account/notification/info");

            return CreateServiceCall(route).Get<NotificationsInfo>();
        }

        /// <summary>
        /// All ids go in one POST body, so a single call marks the whole list.
        /// </summary>
        public Task<bool> MarkAsRead(List<long> ids)
        {
            var route = CreateDefaultRoute("host/account/notification/markasread");

            return CreateServiceCall(route).Post<bool, List<long>>(ids);
        }

        public Task<NotificationSettings> GetSettings() 
        {
            var route = CreateDefaultRoute("host/account/notification/settings/get");

            return CreateServiceCall(route).Get<NotificationSettings>();
        }

        public Task<bool> SaveSettings(NotificationSettings settings) 
        {
            var route = CreateDefaultRoute("host/account/notification/settings/save");

            return CreateServiceCall(route).Post<bool, NotificationSettings>(settings);
        }
    }
}
