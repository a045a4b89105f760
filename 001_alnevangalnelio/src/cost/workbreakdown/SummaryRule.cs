/*
 * Summary rules explicitly numbered 0 to 3, with Default as 0.
 */
namespace alnevan.galnelio.cost.workbreakdown
{
  public enum SummaryRule
  {
    Default = 0,
    UseFormula = 1,
    Sum = 2,
    Empty = 3
  }
}
