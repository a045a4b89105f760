/*
 * Queries analytics dashboards through the project route: partition info, a named dashboard's last
 * refresh, and a refresh request. The routes start with the host prefix instead of the v1 prefix
 * used by the allocation clients, and all three calls go through the kpiClient base.
 */
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.analytics
{
    public class kpiAnalyticsDashboardClient : kpiClient
    {
        public kpiAnalyticsDashboardClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
        {
        }

        public async Task<AnalyticsDashboardPartitionInfo> GetPartitionInfo()
        {
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/analytics/dashboards/info");
            return await CreateServiceCall(route).Get<AnalyticsDashboardPartitionInfo>();
        }

        public async Task<AnalyticsDashboardLastRefresh> GetDashboardLastRefresh(string name)
        {
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/analytics/dashboards/{name}/lastrefresh");
            // The dashboard name fills the {name} placeholder, and the GET sends no body.
            route.AddRouteValue("name", name);
            return await CreateServiceCall(route).Get<AnalyticsDashboardLastRefresh>();
        }

        /// <summary>
        /// Refreshes the analytics dashboard.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>Task.</returns>
        public async Task<AnalyticsDashboardLastRefresh> PostDashboardRefresh(string name)
        {
            // Posts with no body and returns the same last refresh shape that
            // GetDashboardLastRefresh reads.
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/analytics/dashboards/{name}/refresh");
            route.AddRouteValue("name", name);
            return await CreateServiceCall(route).Post<AnalyticsDashboardLastRefresh>();
        }
    }
}
