/*
 * String names of cost asserts; SegmentsTotal holds SegmentTotal, so its value differs from its
 * name.
 */
namespace alnevan.galnelio.hub.definition.directive.cost {
  public static class CostAsserts {
    public const string AdjacentSegmentsTotal = "AdjacentSegmentsTotal";
    public const string AreAdjacentSegments = "AreAdjacentSegments";
    public const string ItemTotal = "ItemTotal";
    public const string WorkBreakdownTotal = "WorkBreakdownTotal";
    public const string SegmentsTotal = "SegmentTotal";
  }
}
