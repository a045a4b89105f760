/*
 * Represents a default that names an entity definition and a path rather than holding a literal
 * value. IsConfig() answers true, and Value() returns an empty string. Both constructors set
 * DataType to Default.
 */
using alnevan.galnelio.culture;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.validation;
using System;

namespace alnevan.galnelio.entity.data.defaultvalue
{
    public class DefaultConfigEntity : DefaultValueBase
    {

        public string EntityDef { get; set; }
        public string Path { get; set; }

        public DefaultConfigEntity()
        {
            DataType = EntityAttributeDataType.Default;
        }
        /// <summary>
        /// Copies EntityDef, Path and Type. Conditions are rebuilt as a new ConditionCollection
        /// from cloned properties when the source has any, so the copy does not share the source's
        /// collection object.
        /// </summary>
        public DefaultConfigEntity(DefaultConfigEntity defaultConfigEntity)
        {
            DataType = EntityAttributeDataType.Default;
            EntityDef = defaultConfigEntity.EntityDef;
            Path = defaultConfigEntity.Path;
            if (defaultConfigEntity.Condition != null)
            {
                Condition = new ConditionCollection(defaultConfigEntity.Condition.Properties.Clone());
            }
            Type = defaultConfigEntity.Type;
        }

        public override bool IsConfig()
        {
            return true;
        }

        /// <summary>
        /// Returns the value associated with this DefaultValue
        /// </summary>
        /// <returns></returns>
        public override object Value()
        {
            // Callers get an empty string, never null; the configured target is read from
            // EntityDef and Path instead.
            return "";
        }
    }
}
