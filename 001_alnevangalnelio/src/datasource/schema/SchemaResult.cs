/*
 * Result carrying the root object of a data source schema tree.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.datasource.schema
{
    public sealed class SchemaResult : Result
    {
        public DataSourceSchemaObject Root { get; set; }
    }
}
