/*
 * Data source commands with implicit values 0 to 2.
 */
namespace alnevan.galnelio.data
{
  public enum DataSourceCommand
  {
    LoadDefaults = 0,
    UpdateMonitors,
    DataSourceReport
  }
}
