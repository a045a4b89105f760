/*
 * Makes a bare EntityData carrying only the type name and id of an EntityInfo. A null source or an
 * id that is not positive gives null, and a blank type name falls back to a fixed default type
 * name.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.discussion
{
  public class EntityInfoToEntityDataConverter : IConverter<EntityInfo, EntityData>
  {
    public EntityData Convert(EntityInfo source)
    {
      var id = source?.Id();

      if (id == null || id <= 0)
      {
        return null;
      } // if

      var entityDef = source.EntityDef();
      if (string.IsNullOrEmpty(entityDef))
      {
        entityDef = "alnevan_Core.alnevan_Base";
      } // if

      return new EntityData(entityDef).Id(id.Value);
    } // method
  } // class
} // namespace
