/*
 * Reads and saves earned value lineages for one owner entity over routes built by the kpiClient
 * base; the route templates match the cash flow client except for the earnedvalue segment.
 */
using alnevan.galnelio.common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.allocations
{
    public class kpiEarnedValueClient : kpiClient
    {
        public kpiEarnedValueClient(kpiDomainClient parent) : base(parent)
        {
        }

        public async Task<IEnumerable<AllocationLineage>> Get(long ownerEntityId, ListOptions options = null)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/earnedvalue/{ownerEntityId}/list");
            route.AddRouteValue("ownerEntityId", ownerEntityId);
            return await CreateServiceCall(route).Post<IEnumerable<AllocationLineage>, ListOptions>(options);
        }

        public async Task<DataResult<IEnumerable<AllocationLineage>>> Save(long ownerEntityId, IEnumerable<AllocationLineage> allocationLineages)
        {
            // Only ownerEntityId is set on the route here; the lineage tree is the POST body, and
            // the result comes back inside a DataResult rather than as a bare list.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/earnedvalue/{ownerEntityId}/save");
            route.AddRouteValue("ownerEntityId", ownerEntityId);
            return await CreateServiceCall(route).Post<DataResult<IEnumerable<AllocationLineage>>, IEnumerable<AllocationLineage>>(allocationLineages);
        }
    }
}
