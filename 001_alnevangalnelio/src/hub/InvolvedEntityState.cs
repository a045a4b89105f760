/*
 * Two states for an involved entity; a default-initialized value is Marked.
 */
namespace alnevan.galnelio.hub {
  public enum InvolvedEntityState {
    Marked,
    DataFilled
  }
}
