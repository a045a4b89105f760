/*
 * Starts environment copy exports and imports, lists copy jobs and reads import details by job
 * key, all on domain-level routes. It is built from any kpiClient parent, not only a
 * kpiDomainClient. StartCopy returns the raw JSON response. StartImport awaits the same kind of
 * call but discards its response, so only a thrown error signals failure.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using alnevan.galnelio.environmentcopy;


namespace alnevan.galnelio.kpi.domain.environmentcopy;

public class kpiEnvironmentCopyClient : kpiClient
{
    public kpiEnvironmentCopyClient(kpiClient parent) : base(parent)
    {
    }

    public async Task<string> StartCopy(EnvironmentCopyExportJob job)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/environmentcopy/export");

        return await CreateServiceCall(route, 5)
            .PostWithJsonResult(job);
    }

    public async Task<List<EnvironmentCopyJobInfo>> GetJobs()
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/environmentcopy/list");
        return await CreateServiceCall(route, 5)
            .Get<List<EnvironmentCopyJobInfo>>();
    }

    /// <summary>
    /// The job key goes in the path segment before /details.
    /// </summary>
    public async Task<EnvironmentCopyImportJobInfo> GetImportDetails(string jobKey)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/environmentcopy/import/{jobKey}/details");
        route.AddRouteValue("jobKey", jobKey);
        return await CreateServiceCall(route, 5)
            .Get<EnvironmentCopyImportJobInfo>();
    }

    public async Task StartImport(EnvironmentCopyImportStarterJob job)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/environmentcopy/import");
        // The JSON string result is awaited and then dropped.
        await CreateServiceCall(route, 5)
            .PostWithJsonResult(job);
    }
}
