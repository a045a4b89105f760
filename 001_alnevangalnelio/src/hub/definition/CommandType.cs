/*
 * Command rank, Primary or Secondary; defaults to Primary.
 */
namespace alnevan.galnelio.hub.definition {
  public enum CommandType {
    Primary,
    Secondary
  }
}
