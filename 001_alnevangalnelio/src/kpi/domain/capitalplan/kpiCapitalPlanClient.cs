/*
 * Fetches a capital plan's allocation lineage by id. CapitalPlanInfo puts the id into the route
 * and issues a GET through the inherited CreateServiceCall.
 */
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.capitalplan
{
    public class kpiCapitalPlanClient : kpiClient
    {
        public kpiCapitalPlanClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
        {
        }

        public async Task<AllocationLineage> CapitalPlanInfo(long capitalPlanId)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/capitalplan/getinfo/{capitalPlanId}");
            route.AddRouteValue("capitalPlanId", capitalPlanId);

            // ConfigureAwait(false) lets the continuation run without the captured synchronization
            // context.
            return await CreateServiceCall(route, 5).Get<AllocationLineage>().ConfigureAwait(false);
        }
    }
}
