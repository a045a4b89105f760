/*
 * Names for data source select auto numbers: a singular and plural container, the field names, and
 * a plural and singular DependencySelectPath pair.
 */
namespace alnevan.galnelio.data.loader
{
  public static class DataSourceSelectAutoNumberXml
  {
    public const string DataSourceSelectAutoNumber = "DataSourceSelectAutoNumber";
    public const string DataSourceSelectAutoNumbers = "DataSourceSelectAutoNumbers";
    public const string DataSourceName = "DataSourceName";
    public const string AutoNumber = "AutoNumber";
    public const string FullSelectPath = "FullSelectPath";
    public const string DependencySelectPaths = "DependencySelectPaths";
    public const string DependencySelectPath = "DependencySelectPath";
  }
}
