/*
 * Thread-scoped holder for the source and target of the pair being mapped; MapHandler creates one
 * inside a using around each pair's map.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.threading;

namespace alnevan.galnelio.hub.mapping;

public class MappedEntitiesContext : ThreadContext<MappedEntitiesContext> {
  public EntityData To { get; protected set; }
  public EntityData From { get; protected set; }

  public MappedEntitiesContext(EntityData from, EntityData to) : base(true) {
    From = from;
    To = to;
  }
}
