/*
 * String names of widget data sources: feed definitions and log aggregate, grouping and list.
 */
namespace alnevan.galnelio.hub.definition.dashboard.widget.data {
  public static class WidgetDataSources {
    public const string FeedDef = "FeedDef";
    public const string LogAggregate = "LogAggregate";
    public const string LogGrouping = "LogGrouping";
    public const string LogList = "LogList";
  }
}
