/*
 * String names of attributes on feed data entities: ids, data points and series, filters,
 * groupings, error details and support links. Each value equals its constant name, so the strings
 * serve as attribute keys and must match exactly.
 */
namespace alnevan.galnelio.hub.definition.feed {
  public static class FeedDataAttributes {
    /// <summary>
    /// Being const, values are built into callers, so a changed string needs dependent assemblies
    /// rebuilt.
    /// </summary>
    public const string AccountId = "AccountId";
    public const string DashboardId = "DashboardId";
    public const string DataPointKey = "DataPointKey";
    public const string DataPoints = "DataPoints";
    public const string DataSeries = "DataSeries";
    public const string DataSeriesKey = "DataSeriesKey";
    public const string ErrorDetails = "ErrorDetails";
    public const string ErrorMessage = "ErrorMessage";
    public const string FilterBy = "FilterBy";
    public const string FilterKey = "FilterKey";
    public const string FilterLabel = "FilterLabel";
    public const string FilterName = "FilterName";
    public const string Filters = "Filters";
    public const string GroupBy = "GroupBy";
    public const string Groupings = "Groupings";
    public const string SeriesGroupings = "SeriesGroupings";
    public const string HasError = "HasError";
    public const string IsCurrency = "IsCurrency";
    public const string LastUpdated = "LastUpdated";
    public const string SourceEntityDef = "SourceEntityDef";
    public const string Value = "Value";
    public const string WidgetId = "WidgetId";
    public const string SupportUri = "SupportUri";
    public const string SupportUriText = "SupportUriText";
  }
}
