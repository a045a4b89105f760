/*
 * Paired getters and setters for entity def and status type; setters return the interface for
 * chaining.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.hub.definition.cost {
  public interface ICostItemStatus {
    string EntityDef();
    ICostItemStatus EntityDef(string entityDef);
    EntityType StatusEntityType();
    ICostItemStatus StatusEntityType(EntityType entityType);
  }
}
