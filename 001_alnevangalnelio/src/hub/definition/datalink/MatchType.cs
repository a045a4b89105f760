/*
 * Data link match kinds; the zero value is Default.
 */
namespace alnevan.galnelio.hub.definition.datalink {
  public enum MatchType {
    Default,
    Single,
    Multiple
  }
}
