/*
 * Moves an entity into another partition through a bodyless PUT. The entity id and the target
 * partition id are placed in the route, and the server's Result is returned.
 */
using System.Threading.Tasks;
using alnevan.galnelio.common;

namespace alnevan.galnelio.kpi.domain.entities;

public class kpiEntitiesClient : kpiClient
{
    public kpiEntitiesClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
    {
    }

    public async Task<Result> MoveEntityToPartition(long entityId, long partitionId)
    {
        // The :long and :long? segments are route type constraints. The target partition id is
        // always supplied here.
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/entities/{entityId:long}/move/{toPartitionId:long?}");
        route.AddRouteValue("entityId", entityId);
        route.AddRouteValue("toPartitionId", partitionId);
        return await CreateServiceCall(route, 5).Put<Result>();
    }
}
