/*
 * Log selection modes; Default unless set to Manual.
 */
namespace alnevan.galnelio.hub.definition {
  public enum LogSelectionMode {
    Default,
    Manual
  }
}
