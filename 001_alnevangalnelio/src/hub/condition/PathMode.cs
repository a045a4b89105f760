/*
 * Path matching mode, all or any; defaults to AllOf.
 */
namespace alnevan.galnelio.hub.condition {
  public enum PathMode {
    AllOf,
    AnyOf
  }
}
