/*
 * One result row of GetWorkBreakdownAnalysis, holding an entity id together with the requested and
 * resolved WorkBreakdownNode returned for it.
 */
using alnevan.galnelio.cost.workbreakdown;

namespace alnevan.galnelio.kpi.domain.cost
{
    public class WorkBreakdownAnalysisInfo
    {
        public long WorkBreakdownEntityId { get; set; }
        public WorkBreakdownNode RequestedWorkBreakdownItem { get; set; }
        public WorkBreakdownNode ResolvedWorkBreakdownItem { get; set; }
    }
}
