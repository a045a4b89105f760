/*
 * Actions on a worksheet match; the zero value is Default.
 */
namespace alnevan.galnelio.hub.definition.embeddedworksheet {
  public enum MatchAction {
    Default,
    None,
    ClearRange,
    Directives
  }
}
