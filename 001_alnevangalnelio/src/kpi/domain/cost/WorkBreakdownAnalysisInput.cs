/*
 * Request body posted as is by GetWorkBreakdownAnalysis. It carries the entity ids, the expense
 * and funding cost-unit names, and the analysis type.
 */
using System.Collections.Generic;
using alnevan.galnelio.cost.workbreakdown;

namespace alnevan.galnelio.kpi.domain.cost
{
    public class WorkBreakdownAnalysisInput
    {
        public long[] WorkBreakdownEntityIds { get; set; }
        public List<string> ExpenseCostUnitNames { get; set; }
        public List<string> FundingCostUnitNames { get; set; }
        public WorkBreakdownAnalysisType AnalysisType { get; set; }
    }
}
