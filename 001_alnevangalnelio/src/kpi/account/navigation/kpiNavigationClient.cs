/*
 * Reads and saves the account's navigation settings: Get fetches a Navigation, and Save posts the
 * whole Navigation object and returns the service's boolean reply without awaiting it here.
 */
using alnevan.galnelio.account.preferences.navigation;
using alnevan.galnelio.notification;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.account.navigation
{
    public class kpiNavigationClient : kpiClient
    {
        public kpiNavigationClient(kpiAccountClient kpiAccountClient) : base(kpiAccountClient)
        {
        }

        public Task<Navigation> Get()
        {
            var route = CreateDefaultRoute("host/account/navigation/get");
            
            return CreateServiceCall(route).Get<Navigation>();
        }

        public Task<bool> Save(Navigation navigation)
        {
            var route = CreateDefaultRoute("host/account/navigation/save");

            return CreateServiceCall(route).Post<bool, Navigation>(navigation);
        }
    }
}
