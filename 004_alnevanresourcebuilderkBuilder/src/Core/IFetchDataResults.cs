using System.Threading;
using System.Threading.Tasks;
using alnevan.galnelio.datasource;
using alnevan.galnelio.reporting.filtering;
using alnevan.galnelio.reporting.parametervalues;

namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// Fetches the rows of a data source from the platform, with parameter values and a filter.
    /// </summary>
    public interface IFetchDataResults
    {
        Task<DataSourceFetchResults> FetchDataResults(DataSourceBase dataSource, DataStoreParameterValueCollection parameterValues = null, Filter filter = null, string objectScopeId = null, CancellationToken? cancellationToken = default);
    }
}
