namespace alnevan.galnelio.hub.definition.directive.cost {
  /// <summary>
  /// Names that cost asserts are stored under; the member text is the stored name.
  /// </summary>
  public enum CostOperationName {
    SegmentTotal,
    WorkBreakdownTotal
  }
}
