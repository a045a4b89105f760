/*
 * String names of dashboard widget kinds, charts, lists, tasks and video among them; each value
 * equals its constant name, so definition text must match exactly.
 */
namespace alnevan.galnelio.hub.definition.dashboard.widget {
  public static class Widgets {
    /// <summary>
    /// Values compare as case-sensitive text under ordinal comparison.
    /// </summary>
    public const string BarChart = "BarChart";
    public const string ClusteredBarChart = "ClusteredBarChart";
    public const string DoughnutChart = "DoughnutChart";
    public const string GanttChart = "GanttChart";
    public const string Label = "Label";
    public const string LineChart = "LineChart";
    public const string List = "List";
    public const string Messages = "Messages";
    public const string PieChart = "PieChart";
    public const string Projects = "Projects";
    public const string StackedBarChart = "StackedBarChart";
    public const string Tasks = "Tasks";
    public const string VideoStream = "VideoStream";
  }
}
