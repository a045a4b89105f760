/*
 * Exposes the attribute objects held in an entity's name-to-attribute map as a sequence.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.hub.entity.debug
{
    public static class EntityDataExtensions
    {
        public static IEnumerable<AttributeData> GetAttributes(this EntityData entityData)
        {
            return entityData._nameToAttribute.Values;
        }
    }
}
