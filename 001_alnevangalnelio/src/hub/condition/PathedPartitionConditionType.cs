/*
 * Eight partition position tests, each paired with its negation; defaults to AtOrAbove.
 */
namespace alnevan.galnelio.hub.condition {
  public enum PathedPartitionConditionType {
    AtOrAbove,
    NotAtOrAbove,
    Above,
    NotAbove,
    AtOrBelow,
    NotAtOrBelow,
    Below,
    NotBelow
  }
}
