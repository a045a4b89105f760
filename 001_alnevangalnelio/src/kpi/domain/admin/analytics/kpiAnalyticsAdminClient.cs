/*
 * Admin calls for analytics dashboards in a project. Every method builds a route under
 * .../admin/analytics with CreateDefaultRoute and sends it with CreateServiceCall. This class
 * fills only the {id} placeholder and leaves {domainKey} and {projectId} to the route defaults.
 * The calls that change one dashboard (remove, refresh, move up, move down) return the resulting
 * dashboard list, so a caller can redraw from the return value instead of calling DashboardList
 * again.
 */
namespace alnevan.galnelio.kpi.domain.admin.analytics {
    using alnevan.galnelio.configuration;
    using alnevan.galnelio.kpi;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// 
    /// Analytics admin API.
    /// 
    /// </summary>
    public class kpiAnalyticsAdminClient : kpiClient {

        public kpiAnalyticsAdminClient(kpiClient parent) : base(parent) {
        }

        /// <summary>
        /// Gets the status of the Analytics reports.
        /// </summary>
        /// <returns></returns>
        public async Task<AnalyticsPartitionConfiguration> Configuration() {
            // GETs the analytics configuration for the project, with no body and no route values
            // of its own.
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/analytics/configuration");
            return await CreateServiceCall(route).Get<AnalyticsPartitionConfiguration>();
        }

        /// <summary>
        /// Gets the list of dashboards for the current project.
        /// </summary>
        /// <returns></returns>
        public async Task<List<AnalyticsDashboard>> DashboardList() {
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/analytics/dashboard/list");
            return await CreateServiceCall(route).Get<List<AnalyticsDashboard>>();
        }

        /// <summary>
        /// Removes the dashboard of the current project.
        /// </summary>
        /// <param name="analyticsDashboard"></param>
        /// <returns></returns>
        public async Task<List<AnalyticsDashboard>> DashboardRemove(AnalyticsDashboard analyticsDashboard) {
            // Only analyticsDashboard.Id() is used, placed in the route, and the POST has no body.
            // A null dashboard throws before any request is made.
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/analytics/dashboard/{id}/remove");
            route.AddRouteValue("id", analyticsDashboard.Id());
            return await CreateServiceCall(route).Post<List<AnalyticsDashboard>>();
        }

        /// <summary>
        /// Refresh the dashboard of the current project.
        /// </summary>
        /// <param name="analyticsDashboard"></param>
        /// <returns></returns>
        public async Task<List<AnalyticsDashboard>> DashboardRefresh(AnalyticsDashboard analyticsDashboard) {
            // Same shape as DashboardRemove: id in the route, empty POST, and the updated list
            // back.
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/analytics/dashboard/{id}/refresh");
            route.AddRouteValue("id", analyticsDashboard.Id());
            return await CreateServiceCall(route).Post<List<AnalyticsDashboard>>();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="analyticsDashboard"></param>
        /// <returns></returns>
        public async Task<AddAnalyticsConfigurationResult> DashboardSave(AnalyticsDashboard analyticsDashboard) {
            // The route has no {id}, so the whole dashboard goes as the POST body and its identity
            // travels only there. The reply is an AddAnalyticsConfigurationResult, not the
            // dashboard list.
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/analytics/dashboard/save");
            return await CreateServiceCall(route).Post<AddAnalyticsConfigurationResult, AnalyticsDashboard>(analyticsDashboard);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="analyticsDashboard"></param>
        /// <returns></returns>
        public async Task<List<AnalyticsDashboard>> DisplayOrderUp(AnalyticsDashboard analyticsDashboard) {
            // Asks the server to move the dashboard up in display order, with the id in the route,
            // an empty POST and the list returned.
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/analytics/dashboard/{id}/displayorder/up");
            route.AddRouteValue("id", analyticsDashboard.Id());
            return await CreateServiceCall(route).Post<List<AnalyticsDashboard>>();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="analyticsDashboard"></param>
        /// <returns></returns>
        public async Task<List<AnalyticsDashboard>> DisplayOrderDown(AnalyticsDashboard analyticsDashboard) {
            // Mirror of DisplayOrderUp using the .../displayorder/down route.
            var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/admin/analytics/dashboard/{id}/displayorder/down");
            route.AddRouteValue("id", analyticsDashboard.Id());
            return await CreateServiceCall(route).Post<List<AnalyticsDashboard>>();
        }

    } // End of kpiAnalyticsAdminClient class declaration.
} // End of alnevan.galnelio namespace.
