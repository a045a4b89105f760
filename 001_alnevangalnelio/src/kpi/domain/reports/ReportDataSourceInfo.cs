/*
 * Pairs a data source with its schema object so the two travel together as one value.
 */
using alnevan.galnelio.datasource;
using alnevan.galnelio.datasource.schema;

namespace alnevan.galnelio.kpi.domain.reports;

public class ReportDataSourceInfo
{
    public DataSourceBase DataSource { get; set; }
         
    public DataSourceSchemaObject DataSourceSchema { get; set; }
}
