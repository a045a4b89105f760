/*
 * Fetches the start data for one app within an app group from the host endpoint for the current
 * domain and project. It uses a GET with a five-minute timeout and returns a StartAppInfo.
 */
using System;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.internals.start
{
    public class kpiStartClient : kpiClient
    {
        public kpiStartClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
        {
        }

        public async Task<StartAppInfo> App(string appGroupName, string appName)
        {
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/start/app/{appGroupName=appGroupName}/{appName=appName}");
            // Both names are set as route values for their segments; domainKey and projectId are
            // left to CreateDefaultRoute.
            route.AddRouteValue("appGroupName", appGroupName);
            route.AddRouteValue("appName", appName);

            return await CreateServiceCall(route, 5)
                .Get<StartAppInfo>();
        }
    }
}
