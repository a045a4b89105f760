/*
 * Label and name shared by every node of a data source schema tree.
 */
namespace alnevan.galnelio.datasource.schema
{
    public abstract class DataSourceSchemaNode
    {
        public string? Label { get; set; }
        public string? Name { get; set; }
    }
}
