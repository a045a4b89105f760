/*
 * Maps an EntityData to an EntityInfo carrying only its entity definition, ID and "ShortLabel"
 * string; a null source yields null.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.discussion
{
    public class EntityDataToEntityInfoConverter : IConverter<EntityData, EntityInfo>
    {
        public EntityInfo Convert(EntityData source)
        {
            if (source == null)
            {
                return null;
            }

            return new EntityInfo()
                .EntityDef(source.EntityDef())
                .Id(source.Id())
                .ShortLabel(source.String("ShortLabel"));
        }
    }
}
