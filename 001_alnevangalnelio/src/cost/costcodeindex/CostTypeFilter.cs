/*
 * Cost type filter choices explicitly numbered 0 to 3, with All as 0.
 */
namespace alnevan.galnelio.cost.costcodeindex
{
  public enum CostTypeFilter
  {
    All = 0,
    FundingOnly = 1,
    ExpenseOnly = 2,
    Never = 3
  }
}
