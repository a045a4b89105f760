/*
 * Where a cost type filter comes from: Segment is 0 and Item is 1.
 */
namespace alnevan.galnelio.cost.costcodeindex
{
  public enum CostTypeFilterSource
  {
    Segment = 0,
    Item = 1
  }
}
