/*
 * Eight cost code index validation kinds with implicit values starting at 0.
 */
namespace alnevan.galnelio.cost.costcodeindex
{
  public enum CostCodeIndexValidationType
  {
    CodeExists,
    CodeStructure,
    NoParentFound,
    MaxLength,
    MinLength,
    Numeric,
    CannotDelete,
    SegmentValue
  }
}
