/*
 * Work breakdown detail kinds, explicitly numbered 0 to 2.
 */
namespace alnevan.galnelio.cost
{
  public enum WorkBreakdownDetailType
  {
    Default = 0,
    TotalValue = 1,
    Quantity = 2
  }
}
