/*
 * Calls the shares endpoints of the domain service to list shares for a company entity and domain
 * partition, end one share by id, and start a new share. Each method builds a route from a
 * template through the kpiClient base, fills the placeholders it owns, and awaits a service call
 * made on that route.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.share;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.shares
{
    public class kpiSharesClient : kpiClient
    {
        public kpiSharesClient(kpiDomainClient kpiDomainClient)
            : base(kpiDomainClient)
        {
        }

        public async Task<List> List(long companyEntityId, long domainPartitionId)
        {
            // The companyEntityId and domainPartitionId placeholders are filled by the two
            // AddRouteValue calls below; domainKey and projectId are not given values in this
            // method.
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/shares/list/{companyEntityId=companyEntityId}/{domainPartitionId=domainPartitionId}");
            route.AddRouteValue("companyEntityId", companyEntityId);
            route.AddRouteValue("domainPartitionId", domainPartitionId);
            return await CreateServiceCall(route, 5).Get<List>();
        }

        public async Task<bool> End(long shareId)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/shares/{shareId}/end");
            route.AddRouteValue("shareId", shareId);
            return await CreateServiceCall(route, 5).Post<bool>();
        }

        public async Task<DataResult<Share>> Start(Share share)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/shares/start");
            return await CreateServiceCall(route, 5).Post<DataResult<Share>, Share>(share);
        }
    }
}
