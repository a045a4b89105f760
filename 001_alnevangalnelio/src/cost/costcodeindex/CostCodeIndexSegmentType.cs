/*
 * Cost code index segment kinds: Text is 0 and StaticList is 1.
 */
namespace alnevan.galnelio.cost.costcodeindex
{
  public enum CostCodeIndexSegmentType
  {
    Text = 0,
    StaticList = 1
  }
}
