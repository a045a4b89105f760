/*
 * When something applies: always, when empty or when not empty.
 */
namespace alnevan.galnelio.hub.definition {
  public enum AppliesWhenType {
    Always,
    Empty,
    NotEmpty
  }
}
