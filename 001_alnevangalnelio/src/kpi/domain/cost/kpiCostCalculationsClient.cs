/*
 * Posts cost calculation requests to project-scoped endpoints and awaits the typed results. Unlike
 * most clients here, it is constructed from another kpiClient rather than from a kpiDomainClient.
 * kpiCostClient.Calculations creates one with itself as the parent.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using alnevan.galnelio.cost.workbreakdown;

namespace alnevan.galnelio.kpi.domain.cost
{
    public class kpiCostCalculationsClient : kpiClient
    {
        public kpiCostCalculationsClient(kpiClient parent) : base(parent)
        {

        }

        public async Task<IEnumerable<WorkBreakdownAnalysisInfo>> GetWorkBreakdownAnalysis(WorkBreakdownAnalysisInput input)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/cost/calculations/getWorkBreakdownAnalysis");
            return await CreateServiceCall(route, 5).Post<IEnumerable<WorkBreakdownAnalysisInfo>, WorkBreakdownAnalysisInput>(input).ConfigureAwait(false);
        }

        /// <summary>
        /// The cost unit names themselves form the body and are posted as a bare sequence, not
        /// wrapped in a request object.
        /// </summary>
        public async Task<IEnumerable<WorkBreakdownNode>> GetWorkBreakdownData(IEnumerable<string> costUnitNames)
        {
            var route = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/cost/calculations/getWorkBreakdownData");
            return await CreateServiceCall(route, 5).Post<IEnumerable<WorkBreakdownNode>, IEnumerable<string>>(costUnitNames).ConfigureAwait(false);
        }
    }
}
