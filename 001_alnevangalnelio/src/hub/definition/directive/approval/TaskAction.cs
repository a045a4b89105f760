/*
 * Task actions approve, decline or revert; defaults to Approve.
 */
namespace alnevan.galnelio.hub.definition.directive.approval {
  public enum TaskAction {
    Approve,
    Decline,
    Revert
  }
}
