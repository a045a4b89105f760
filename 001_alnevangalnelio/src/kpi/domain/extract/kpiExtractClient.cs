/*
 * Lists a project's extract definitions, starts extracts, lists their report runs and requests
 * downloads of a report. The addDefaultRouteValues override adds domainKey from the context after
 * the base values. Each method also sets projectId from Context.ProjectId. The null-forgiving !
 * only silences the compiler, so a null id is still passed on. Output format travels in an
 * ExtractParameters body for both create and download.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using alnevan.galnelio.common;
using Newtonsoft.Json;

namespace alnevan.galnelio.kpi.domain.extract;

public class kpiExtractClient : kpiClient
{
    public kpiExtractClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
    {
    }

    internal override void addDefaultRouteValues(kpiRoute route)
    {
        base.addDefaultRouteValues(route);
        // Runs after base.addDefaultRouteValues, so domainKey is set from Context.DomainKey after
        // any value the base adds.
        route.AddRouteValue("domainKey", Context.DomainKey);
    }

    public async Task<IEnumerable<ExtractDefinition>> ExtractDefinitions()
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/extractdefinitions");
        route.AddRouteValue("projectId", Context.ProjectId!);
        
        return await CreateServiceCall(route, 5)
            .Get<IEnumerable<ExtractDefinition>>();
    }

    public async Task<Result> CreateExtract(string extractName, ExtractOutputFormat outputFormat)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/extracts/{extractName}/create");
        route.AddRouteValue("projectId", Context.ProjectId!);
        route.AddRouteValue("extractName", extractName);

        var parameters = new ExtractParameters
        {
            OutputFormat = outputFormat
        };

        // Only call in this client that passes 240 rather than 5 to CreateServiceCall.
        return await CreateServiceCall(route, 240)
            .Post<Result, ExtractParameters>(parameters);
    }
    
    public async Task<IEnumerable<ExtractReportRun>> ExtractReports(string extractName)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/extracts/{extractName}/reports");
        route.AddRouteValue("projectId", Context.ProjectId!);
        route.AddRouteValue("extractName", extractName);
        
        return await CreateServiceCall(route, 5)
            .Get<IEnumerable<ExtractReportRun>>();
    }

    public async Task<Result> CreateDownloadForExtractReport(string extractName, long reportId, ExtractOutputFormat outputFormat)
    {
        // The extract name and the numeric report id both go into the path. The requested format
        // is sent as the POST body.
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/extracts/{extractName}/reports/{reportId}");
        route.AddRouteValue("projectId", Context.ProjectId!);
        route.AddRouteValue("extractName", extractName);
        route.AddRouteValue("reportId", reportId);

        var parameters = new ExtractParameters
        {
            OutputFormat = outputFormat
        };
        
        return await CreateServiceCall(route, 5)
            .Post<Result, ExtractParameters>(parameters);
    }
}
