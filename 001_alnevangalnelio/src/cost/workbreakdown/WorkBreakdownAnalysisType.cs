/*
 * Work breakdown analysis kinds explicitly numbered 0 to 3.
 */
namespace alnevan.galnelio.cost.workbreakdown
{
  public enum WorkBreakdownAnalysisType
  {
    Default = 0,
    ExpenseFundingMatch = 1,
    NearestFundingAncestor = 2,
    NearestExpenseAncestor = 3
  }
}
