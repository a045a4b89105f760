/*
 * String names of feed expressions, Count and Sum.
 */
namespace alnevan.galnelio.hub.definition.feed.expression {
  public static class Expressions {
    public const string Count = "Count";
    public const string Sum = "Sum";
  }
}
