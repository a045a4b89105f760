/*
 * Getter and chainable setter for a cost edit value.
 */
namespace alnevan.galnelio.hub.definition.cost {
  public interface ICostUnitEdit {
    CostEdit Edit();
    ICostUnitEdit Edit(CostEdit edit);
  }
}
