/*
 * Lists the search apps for the current domain by building the search apps route and issuing one
 * typed GET, returning the SearchApp sequence.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using alnevan.galnelio.search;

namespace alnevan.galnelio.kpi.domain.search;

public class kpiSearchClient : kpiClient
{
    public kpiSearchClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
    {
    }

    public async Task<IEnumerable<SearchApp>> ListApps()
    {
        kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/search/apps/list");
        return await CreateServiceCall(route).Get<IEnumerable<SearchApp>>();
    }
}
