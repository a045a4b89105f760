/*
 * Lists the formats data source data can take; Unknown comes first, so it is the default value.
 */
namespace alnevan.galnelio.datasource.data
{
    public enum DataSourceDataFormat
    {
        Unknown,
        Json,
        Csv
    }


}
