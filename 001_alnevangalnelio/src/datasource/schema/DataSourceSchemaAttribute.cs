/*
 * Leaf node of a data source schema tree, giving an attribute's kind, its data type and,
 * optionally, a lookup list name.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.datasource.schema
{
    public sealed class DataSourceSchemaAttribute : DataSourceSchemaNode
    {
        public DataSourceSchemaAttributeType Type { get; set; }
        public EntityAttributeDataType DataType { get; set; } // Attribute
        public string? LookupList { get; set; } // Attribute
    }
}
