/*
 * Lists the apps for the {domainKey} and {projectId} filled into the admin apps/list route. It is
 * also the parent type that kpiAppClient requires.
 */
namespace alnevan.galnelio.kpi.domain.apps
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public class kpiAppsClient : kpiClient
    {
        public kpiAppsClient(kpiDomainClient parent) : base(parent)
        {
        }

        public async Task<IEnumerable<AppInfo>?> GetPartitionApps()
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/admin/apps/list");
            return await CreateServiceCall(route).Get<IEnumerable<AppInfo>>();
        }
    }
}
