/*
 * Entity data scopes relative to the hub; defaults to Default.
 */
namespace alnevan.galnelio.hub.definition.directive {
  public enum EntityDataScope {
    Default,
    HubParent,
    HubRoot,
    HubTask,
    TransportSource_Targets,
    Parent
  }
}
