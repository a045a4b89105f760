/*
 * Holds the metric names as constants so callers share one spelling; each value matches its field
 * name.
 */
namespace alnevan.galnelio.feature.analytics
{
  public static class SystemMetricNames
  {
    public const string BudgetCurrentTotalValue = "BudgetCurrentTotalValue";
    public const string CostCurrentTotalValue = "CostCurrentTotalValue";
    public const string PayablesRemittedTotalValue = "PayablesRemittedTotalValue";
    public const string WorkCompletedThisPeriod = "WorkCompletedThisPeriod";

  }
}
