/*
 * Portable view usage, as view, message or send; defaults to View.
 */
namespace alnevan.galnelio.hub.definition {
  public enum PortableViewUsageMode {
    View,
    Message,
    Send
  }
}
