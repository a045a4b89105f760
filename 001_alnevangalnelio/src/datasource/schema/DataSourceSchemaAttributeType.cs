/*
 * Lists the value types a data source schema attribute can have.
 */
namespace alnevan.galnelio.datasource.schema
{
    public enum DataSourceSchemaAttributeType
    {
        Boolean,
        DateTime,
        Decimal,
        Double,
        Long,
        String,
        Image
    }
}
