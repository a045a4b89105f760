/*
 * Feed entity def name and whether processors are included.
 */
namespace alnevan.galnelio.hub.definition.feed {
  public interface IEntityDef {
    string EntityDef();
    bool IncludeProcessors();
  }
}
