/*
 * Runs an extract query for an app and returns the raw response stream to the caller.
 */
namespace alnevan.galnelio.kpi.domain.apps.extracts
{
    using System.Threading;
    using System.Threading.Tasks;
    using alnevan.galnelio.hub;
    using alnevan.galnelio.hub.query;
    using alnevan.galnelio.kpi.domain.apps;
    using alnevan.galnelio.kpi.domain.query;

    public class kpiExtractsClient : kpiClient
    {
        public kpiExtractsClient(kpiAppClient kpiAppClient) : base(kpiAppClient)
        {

        }

        /// <summary>
        /// Wraps query and logInfo in QueryExtractOptions and posts them. Unlike the other calls
        /// here, it passes a second argument to CreateServiceCall and reads the reply as a stream
        /// through GetStreamPost. The cancellation token is passed through.
        /// </summary>
        public async Task<System.IO.Stream> QueryExtract(Query query, LogInfo logInfo, CancellationToken cancellationToken = default)
        {
            kpiRoute route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/apps/{appName}/extract/query");
            QueryExtractOptions options = new QueryExtractOptions()
            {
                Query = query,
                LogInfo = logInfo
            };

            return await CreateServiceCall(route, 240).GetStreamPost(options, cancellationToken);
        }
    }
}
