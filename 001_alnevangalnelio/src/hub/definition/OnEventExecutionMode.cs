/*
 * Event execution modes; the default value is Default.
 */
namespace alnevan.galnelio.hub.definition {
  public enum OnEventExecutionMode {
    Default,
    Background,
    Queue
  }
}
