namespace alnevan.galnelio.hub.definition.feed {
  public static class FeedDataEntityDefs {
    /// <summary>
    /// Entity def names qualified by the alnevan_Dashboard prefix.
    /// </summary>
    public const string DataPoint = "alnevan_Dashboard.DataPoint";
    public const string DataSet = "alnevan_Dashboard.DataSet";
    public const string FilterDataPoint = "alnevan_Dashboard.FilterDataPoint";
  }
}
