/*
 * Actor partition scopes; unset means Default rather than Self.
 */
namespace alnevan.galnelio.hub.definition.actors {
  public enum ActorPartitionScope {
    Default,
    Self
  }
}
