/*
 * Calls the project data-source endpoints to fetch data and read schemas. Fetch comes as a typed,
 * cancellable call or as a raw JSON string, and Schema takes either a full FetchRequest or just a
 * data source name. The addDefaultRouteValues override adds the context partition id on top of the
 * base route values.
 */
using System.Threading;
using System.Threading.Tasks;
using alnevan.galnelio.datasource.fetch;
using alnevan.galnelio.datasource.schema;

namespace alnevan.galnelio.kpi.domain.datasource;

public class kpiDataSourcesClient : kpiClient
{
    public kpiDataSourcesClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
    {
    }

    public async Task<FetchResult> Fetch(FetchRequest request, CancellationToken cancellationToken)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/datasource/fetch");
        return await CreateServiceCall(route, 5)
            .Post<FetchResult, FetchRequest>(request, cancellationToken);
    }
    
    /// <summary>
    /// Fetches data and returns it in JSON format
    /// </summary>
    public async Task<string> Fetch(FetchRequest request)
    {
        // Same endpoint as the typed overload, but the response body comes back as a JSON string
        // and cannot be cancelled.
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/datasource/fetch");
        return await CreateServiceCall(route, 5)
            .PostWithJsonResult(request);
    }

    public async Task<SchemaResult> Schema(FetchRequest request)
    {
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/datasource/schema");
        return await CreateServiceCall(route, 5)
            .Post<SchemaResult, FetchRequest>(request);
    }
    
    public async Task<SchemaResult> Schema(string dataSourceName)
    {
        // The name goes into the path, so the server resolves the schema without a request body.
        var route = CreateDefaultRoute("host/domains/{domainKey}/projects/{projectId}/datasource/schema/{dataSourceName}");
        route.AddRouteValue("dataSourceName", dataSourceName);
        return await CreateServiceCall(route, 5)
            .Get<SchemaResult>();
    }

    /// <summary>
    /// Calls base first so the shared values stay. partitionId is added only when
    /// Context.PartitionId is non-null; otherwise the route has no such value.
    /// </summary>
    internal override void addDefaultRouteValues(kpiRoute route)
    {
        base.addDefaultRouteValues(route);
        
        if (Context.PartitionId != null)
        {
            route.AddRouteValue("partitionId", Context.PartitionId);
        }
    }
}
