/*
 * Describes one attribute of an entity schema: its name and data type, and for links the target
 * entity definition and the cardinality.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.datasource.schema
{
    public class EntitySchemaAttribute
    {
        public string Name { get; set; }
        public EntityAttributeDataType DataType { get; set; }
        public Cardinality Cardinality { get; set; }
        public string? LinkedEntityDefName { get; set; }

        public EntitySchemaAttribute()
        {
        }

        public EntitySchemaAttribute(string name, EntityAttributeDataType dataType)
        {
            Name = name;
            DataType = dataType;
        }

        /// <summary>
        /// Chains to the two-argument constructor for name and type, then adds the link data; the
        /// shorter constructors leave Cardinality at the enum's default.
        /// </summary>
        public EntitySchemaAttribute(string name, EntityAttributeDataType dataType, string? linkedEntityDefName, Cardinality cardinality)
            : this(name, dataType)
        {
            LinkedEntityDefName = linkedEntityDefName;
            Cardinality = cardinality;
        }
    }
}
