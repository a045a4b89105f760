/*
 * Works with a project's dashboards: deleting one, reading one dashboard or the dashboard
 * partition, fetching widget feed data, and saving definitions. Delete, GetInfo and
 * GetPartitionInfo carry ids as route segments. GetWidgetData and Save post their argument as the
 * body. Every method returns the service call's Task directly without awaiting it, so
 * continuations run wherever the caller awaits.
 */
using System.Threading.Tasks;
using alnevan.galnelio.hub.dashboard;
using alnevan.galnelio.hub.definition.dashboard;
using alnevan.galnelio.property;
using Newtonsoft.Json;

namespace alnevan.galnelio.kpi.domain.dashboards
{
    public class kpiDashboardsClient : kpiClient
    {
        public kpiDashboardsClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
        {

        }

        /// <summary>
        /// Posts with no body; the id goes only in the {dashboardId} route segment.
        /// </summary>
        public Task<bool> Delete(long dashboardId)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/dashboards/delete/{dashboardId}");
            route.AddRouteValue("dashboardId", dashboardId);

            return CreateServiceCall(route, 5).Post<bool>();
        }

        public Task<DashboardInfo> GetInfo(long dashboardId)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/dashboards/getinfo/{dashboardId}");
            route.AddRouteValue("dashboardId", dashboardId);

            return CreateServiceCall(route, 5).Get<DashboardInfo>();
        }

        public Task<DashboardPartitionInfo> GetPartitionInfo(long? initialDashboardId)
        {
            // The placeholder has a default written into the template. For a null id this method
            // adds no route value and leaves that segment to the template.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/dashboards/getpartitioninfo/{initialDashboardId=initialDashboardId}");

            if(initialDashboardId.HasValue)
                route.AddRouteValue("initialDashboardId", initialDashboardId.Value);
            
            return CreateServiceCall(route, 5).Get<DashboardPartitionInfo>();
        }

        /// <summary>
        /// The request is posted as is, and the feed results come back wrapped in a
        /// PropertiedCollection.
        /// </summary>
        public Task<PropertiedCollection<FeedInfo>> GetWidgetData(WidgetDataRequest widgetDataRequest)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/dashboards/getwidgetdata");
            return CreateServiceCall(route, 5).Post<PropertiedCollection<FeedInfo>, WidgetDataRequest>(widgetDataRequest);
        }

        /// <summary>
        /// Returns the DashboardDef the service sends back, not the argument.
        /// </summary>
        public Task<DashboardDef> Save(DashboardDef dashboardDef)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/dashboards/save");
            return CreateServiceCall(route, 5).Post<DashboardDef, DashboardDef>(dashboardDef);
        }
    }
}
