/*
 * Sources a map can draw from; the zero value is Default.
 */
namespace alnevan.galnelio.hub.definition.directive {
  public enum MapFrom {
    Default,
    EventSource,
    BindingSource,
    HubRoot,
    HubParent,
    Variable
  }
}
