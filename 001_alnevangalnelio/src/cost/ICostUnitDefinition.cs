/*
 * Read-only view of a cost unit definition: its names, label, aggregate function and Entity.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.cost
{
  public interface ICostUnitDefinition
  {
    string AggregateFunction { get; }
    string CostUnitName { get; }
    Entity Entity { get; }
    string EntityDefName { get; }
    string Label { get; }
  }
}
