/*
 * Fetches the step history of one entity with a GET that has a five-minute timeout, deserializing
 * the response into a StepHistoryInfo.
 */
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.history
{
    public class kpiHistoryClient : kpiClient
    {
        public kpiHistoryClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
        {
        }

        public async Task<StepHistoryInfo> GetStepHistory(long entityId)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/history/step/get/{entityId}");
            // entityId fills the {entityId} segment; the remaining placeholders are left to
            // CreateDefaultRoute.
            route.AddRouteValue("entityId", entityId);
            return await CreateServiceCall(route, 5).Get<StepHistoryInfo>();
        }
    }
}
