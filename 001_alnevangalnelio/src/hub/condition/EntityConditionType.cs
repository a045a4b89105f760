/*
 * Entity condition states; an unset value means ExistingEntity.
 */
namespace alnevan.galnelio.hub.condition {
  public enum EntityConditionType {
    ExistingEntity,
    NewEntity,
    DeletedEntity
  }
}
