/*
 * Worksheet match methods; note None, not Default, is the zero value.
 */
namespace alnevan.galnelio.hub.definition.embeddedworksheet {
  public enum MatchMethod {
    None,
    Default,
    RowOrder,
    Condition
  }
}
