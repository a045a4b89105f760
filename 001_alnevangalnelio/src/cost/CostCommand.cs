/*
 * Cost commands with implicit values, None 0 through CalculateMarkups 2.
 */
namespace alnevan.galnelio.cost
{
  public enum CostCommand
  {
    None,
    GetWorkBreakdownDetails,
    CalculateMarkups
  }
}
