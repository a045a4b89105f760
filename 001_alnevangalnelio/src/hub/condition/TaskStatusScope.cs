/*
 * Task status scopes; an unset value is Default rather than HubParent or HubRoot.
 */
namespace alnevan.galnelio.hub.condition {
  public enum TaskStatusScope {
    Default,
    HubParent,
    HubRoot
  }
}
