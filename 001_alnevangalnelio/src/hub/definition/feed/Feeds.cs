/*
 * String names of feed kinds: aggregate, count and group.
 */
namespace alnevan.galnelio.hub.definition.feed {
  public static class Feeds {
    public const string Aggregate = "Aggregate";
    public const string Count = "Count";
    public const string Group = "Group";
  }
}
