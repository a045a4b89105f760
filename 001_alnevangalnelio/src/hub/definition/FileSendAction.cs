/*
 * Ways to send a file; the zero value is Default.
 */
namespace alnevan.galnelio.hub.definition {
  public enum FileSendAction {
    Default,
    File,
    Link,
    eSignature
  }
}
