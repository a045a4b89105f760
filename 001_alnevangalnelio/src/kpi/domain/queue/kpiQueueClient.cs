/*
 * Reads the domain's work queue over the service. Each method builds a route under the domain's
 * queue path and performs one typed GET, returning either the current queue or the recently
 * completed partition copies.
 */
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.queue;

public class kpiQueueClient : kpiClient
{
    public kpiQueueClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
    {
    }

    public async Task<Current> Current()
    {
        kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/queue/current");
        return await CreateServiceCall(route).Get<Current>();
    }

    public async Task<RecentPartitionCopies> RecentCompletedPartitionCopies()
    {
        kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/queue/recent/partition/copy");
        return await CreateServiceCall(route).Get<RecentPartitionCopies>();
    }
}
