/*
 * Property-backed description of a cost status set: an entity definition name, the status entity
 * type and an array of entity data stored under two property keys. Getters read from Properties,
 * and setters write there and return this so calls can be chained.
 */
using System;
using System.ComponentModel.DataAnnotations;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using PropertyCollection = alnevan.galnelio.property.PropertyCollection;

namespace alnevan.galnelio.hub.cost
{
    public class CostStatusSet : Propertied
    {
        private static class Names
        {
            public const string CostStatusSet = "CostStatusSet";
            public const string EntityDef = "EntityDef";
            public const string StatusEntityType = "StatusEntityType";
            public const string EntityDataStrings = "EntityDataStrings";
            public const string EntityDataPack = "EntityDataPack";
        }

        private EntityData[] _entityDatas;

        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public CostStatusSet EntityDef(String entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        public EntityType StatusEntityType()
        {
            // Falls back to Document when no type has been stored.
            return Properties.EnumOrDefault<EntityType>(Names.StatusEntityType, EntityType.Document);
        }

        public CostStatusSet StatusEntityType(EntityType entityType)
        {
            Properties.Enum<EntityType>(Names.StatusEntityType, entityType);
            return this;
        }

        /// <summary>
        /// The array is decoded from properties on first access and then cached in _entityDatas.
        /// </summary>
        public EntityData[] EntityDatas()
        {
            if(_entityDatas == null)
            {
                _entityDatas = Properties.EntityDatas(Names.EntityDataStrings, Names.EntityDataPack);
            }

            return _entityDatas;
        }

        public CostStatusSet EntityDatas(EntityData[] entityDatas)
        {
            // Clearing the cache makes the next read decode the newly stored data instead of
            // returning the old array.
            _entityDatas = null;
            Properties.EntityDatas(Names.EntityDataStrings, Names.EntityDataPack, entityDatas);
            return this;
        }

        public CostStatusSet() : base(Names.CostStatusSet) { }

        public CostStatusSet(PropertyCollection properties)
            : base(properties) { }
    }
}
