/*
 * In-memory value of one variable, tied to its Variable definition. It keeps a string form, entity
 * arrays, entity metadata and a keyed entity index in separate fields, along with a data type tag.
 * Storing any of the three entity forms sets the tag to Entity. Storing a string leaves the tag as
 * it is, and no setter clears the other fields.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entityevents;

namespace alnevan.galnelio.hub.condition
{
    public class VariableValue
    {
        private string _string;
        private EntityData[] _entities;
        private EntityDataMetadata[] _entityDataMetadata;

        /// <summary>
        /// Index from a string key to entity arrays; stays null until EntitiesIndex(...) is called.
        /// </summary>
        private Dictionary<string, EntityData[]> _entitiesIndex = null;
        public Variable Definition { get; protected set; }

        private EntityAttributeDataType _dataType = EntityAttributeDataType.Default;
        /// <summary>
        /// A call passing only the definition binds here rather than to the optional-parameter
        /// constructor, because C# prefers the candidate that needs no default arguments; both
        /// leave the string null and the tag Default.
        /// </summary>
        public VariableValue(Variable definition)
        {
            Definition = definition;
        }

        public VariableValue(Variable definition, string value = null, EntityAttributeDataType dataType = EntityAttributeDataType.Default)
        {
            Definition = definition;
            _string = value;
            _dataType = dataType;
        }

        public virtual EntityAttributeDataType DataType()
        {
            return _dataType;
        }

        public void DataType(EntityAttributeDataType dataType)
        {
            _dataType = dataType;
        }
        
        /// <summary>
        /// Never returns null: an unset or null string reads as empty.
        /// </summary>
        public virtual string String()
        {
            return _string ?? "";
        }

        public void String(string value)
        {
            _string = value;
        }

        public EntityData[] Entities()
        {
            return _entities;
        }

        /// <summary>
        /// Switches the tag to Entity but keeps any earlier string, so String() still returns it.
        /// </summary>
        public void Entities(EntityData[] entities)
        {
            _entities = entities;
            _dataType = EntityAttributeDataType.Entity;
        }

        public EntityDataMetadata[] EntityDataMetadatas()
        {
            return _entityDataMetadata;
        }

        public void EntityDataMetadatas(EntityDataMetadata[] entityMetadata)
        {
            _entityDataMetadata = entityMetadata;
            _dataType = EntityAttributeDataType.Entity;
        }

        public Dictionary<string, EntityData[]> EntitiesIndex()
        {
            return _entitiesIndex;
        }

        public void EntitiesIndex(Dictionary<string, EntityData[]> entitiesIndex)
        {
            _entitiesIndex = entitiesIndex;
            _dataType = EntityAttributeDataType.Entity;
        }
    }
}
