/*
 * Calls the cash flow forecast service for one owner entity: Get posts list options and receives
 * lineages, while Save posts lineages and receives them wrapped in a DataResult. Route building
 * and the HTTP call come from the kpiClient base.
 */
using alnevan.galnelio.common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.allocations
{
    public class kpiCashflowForecastClient : kpiClient
    {
        public kpiCashflowForecastClient(kpiDomainClient parent) : base(parent)
        {
        }

        public async Task<IEnumerable<AllocationLineage>> Get(long ownerEntityId, ListOptions options = null)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/cashflowforecast/{ownerEntityId}/list");
            route.AddRouteValue("ownerEntityId", ownerEntityId);
            // The options travel in the body of a POST rather than a query string, and a null
            // options value is passed on unchanged.
            return await CreateServiceCall(route).Post<IEnumerable<AllocationLineage>, ListOptions>(options);
        }

        public async Task<DataResult<IEnumerable<AllocationLineage>>> Save(long ownerEntityId, IEnumerable<AllocationLineage> allocationLineages)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/cashflowforecast/{ownerEntityId}/save");
            route.AddRouteValue("ownerEntityId", ownerEntityId);
            return await CreateServiceCall(route).Post<DataResult<IEnumerable<AllocationLineage>>, IEnumerable<AllocationLineage>>(allocationLineages);
        }
    }
}
