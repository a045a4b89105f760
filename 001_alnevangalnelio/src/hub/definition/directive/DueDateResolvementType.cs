/*
 * Due date resolvement types; None is the only value.
 */
namespace alnevan.galnelio.hub.definition.directive {
  public enum DueDateResolvementType {
    None
  }
}
