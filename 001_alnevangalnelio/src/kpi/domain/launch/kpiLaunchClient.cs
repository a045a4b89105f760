/*
 * Lists launch entries for the current domain and project through the base kpiClient route and
 * call helpers. List returns launch containers and can limit them to offline ones. StartupList
 * returns the launch targets for startup from a separate route. Both methods only build a route
 * and await a typed GET.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using alnevan.galnelio.app.launch;
using alnevan.galnelio.common;
 
namespace alnevan.galnelio.kpi.domain.launch
{
    public class kpiLaunchClient : kpiClient
    {
        public kpiLaunchClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
        {
        }

        public async Task<LaunchContainerInfoCollection> List(bool offlineOnly = false)
        {

            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/launch/list/{offlineOnly=offlineOnly}");
            // The offlineOnly value is added only when true, so a false call leaves that
            // placeholder unfilled.
            if (offlineOnly)
                serviceRoute.AddRouteValue("offlineOnly", offlineOnly);
            return await CreateServiceCall(serviceRoute).Get<LaunchContainerInfoCollection>();
        }

        public async Task<LaunchTargetInfoCollection> StartupList()
        {
            var serviceRoute = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/launch/startuplist");
            return await CreateServiceCall(serviceRoute).Get<LaunchTargetInfoCollection>();
        }
    }
}
