/*
 * Manages the current project's startup apps through the domain service: it adds or removes one by
 * posting it as the request body and lists them as a StartupAppCollection.
 */
using alnevan.galnelio.account.preferences;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.startupapp
{
    public class kpiStartupAppClient : kpiClient
    {
        public kpiStartupAppClient(kpiDomainClient kpiDomainClient)
            : base(kpiDomainClient)
        {
        }

        public async Task<bool> Add(StartupApp startupApp)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/startupapps/add");
            // Add and Remove post the same StartupApp shape to different routes and return the
            // bool the service sends back.
            return await CreateServiceCall(route, 5).Post<bool, StartupApp>(startupApp);
        }

        public async Task<StartupAppCollection> List()
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/startupapps/list");
            return await CreateServiceCall(route, 5).Get<StartupAppCollection>();
        }

        public async Task<bool> Remove(StartupApp startupApp)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/startupapps/remove");
            return await CreateServiceCall(route, 5).Post<bool, StartupApp>(startupApp);
        }
    }
}
