/*
 * Transaction scopes for flows; the zero value is Default.
 */
namespace alnevan.galnelio.hub.definition.activity.flow {
  public enum TransactionScope {
    Default,
    Set,
    Item,
  }
}
