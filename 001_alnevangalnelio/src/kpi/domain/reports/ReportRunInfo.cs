/*
 * Carries what a report run needs: the schema text, a primary data source with its schema,
 * additional data sources, variables and a media image flag. It serves variables by name through
 * IVariableProvider and looks up a data source's info by name, checking the primary source before
 * the additional ones.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.datasource;
using alnevan.galnelio.datasource.schema;
using alnevan.galnelio.reporting;

namespace alnevan.galnelio.kpi.domain.reports;

public class ReportRunInfo : IVariableProvider
{
    public string ReportSchema { get; set; }

    public DataSourceBase DataSource { get; set; }
    public Dictionary<string, object> ReportVariables { get; set; }

    /// <summary>
    /// A missing name returns null, because TryGetValue leaves value at its default.
    /// </summary>
    public object this[string name]
    {
        get
        {
            ReportVariables.TryGetValue(name, out object value);
            return value;
        }
    }

    public DataSourceSchemaObject DataSourceSchema { get; set; }
    public List<ReportDataSourceInfo> AdditionalDataSources { get; set; }

    public bool IncludeMediaImages { get; set; }

    /// <summary>
    /// The primary source comes first, even when it is null, followed by each additional source in
    /// list order.
    /// </summary>
    public IEnumerable<DataSourceBase> AllDataSources
    {
        get
        {
            List<DataSourceBase> ds = new List<DataSourceBase>();
            ds.Add(DataSource);
            ds.AddRange(AdditionalDataSources.Select(x => x.DataSource));
            return ds;
        }
    }

    public ReportRunInfo()
    {
        ReportVariables = new Dictionary<string, object>();
        AdditionalDataSources = new List<ReportDataSourceInfo>();
    }

    public ReportDataSourceInfo GetDataSourceInfo(string dataSourceName)
    {
        if (DataSource?.Name() == dataSourceName)
        {
            return new ReportDataSourceInfo(){DataSource = DataSource, DataSourceSchema = DataSourceSchema};
        }

        return AdditionalDataSources.FirstOrDefault(ds => ds.DataSource.Name() == dataSourceName);
    }
}
