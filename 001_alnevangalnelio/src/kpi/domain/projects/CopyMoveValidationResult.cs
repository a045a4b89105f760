/*
 * Result returned by IsCopyMovePartitionValid, adding the target currency code to Result.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.kpi.domain.projects
{
    public class CopyMoveValidationResult : Result
    {
        public string TargetCurrencyCode { get; set; }
    }
}
