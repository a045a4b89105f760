/*
 * String names of calendar data sources; each equals its constant name.
 */
namespace alnevan.galnelio.hub.definition.calendar {
  public static class DataSources {
    public const string App = "App";
    public const string NonWorkingDays = "NonWorkingDays";
  }
}
