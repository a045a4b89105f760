/*
 * Read-only view of a cost unit setting that links an ICostUnitDefinition with three flags, an
 * Entity, and a status id and name.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.cost
{
  public interface ICostUnitSetting
  {
    ICostUnitDefinition Definition { get; }
    Entity Entity { get; }
    bool IsActive { get; }
    bool IsCounted { get; }
    bool IsEditable { get; }
    long StatusId { get; }
    string StatusName { get; }
  }
}
