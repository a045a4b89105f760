/*
 * Two data tag properties; the zero value is IsRequired.
 */
namespace alnevan.galnelio.hub.condition {
  public enum DataTagProperty {
    IsRequired,
    IsVisible
  }
}
