/*
 * Declares what a data-source report view model offers its designer and prompts, with no behaviour
 * of its own. The members fall into sign-in state, prompts for parameters and filters, access to
 * and syncing of data sources, and loading of schema, data, images and logos.
 * FilterPromptViewModel can take LoadSchema as its loader, since the delegate it expects has the
 * same shape.
 */
using DevExpress.DataAccess;
using DevExpress.DataAccess.Json;
using DevExpress.Xpf.Reports.UserDesigner;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using alnevan.galnelio.datasource;
using alnevan.galnelio.datasource.data;
using alnevan.galnelio.datasource.fetch;
using alnevan.galnelio.datasource.parameter;
using alnevan.galnelio.datasource.schema;
using alnevan.galnelio.partition;
using alnevan.galnelio.reporting;
using alnevan.galnelio.reporting.parametervalues;
using alnevan.galnelio.session;
using alnevan.reporting;
using alnevan.reporting.Filtering;
using alnevan.reporting.ParameterValues;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report
{
    /// <summary>
    /// A report over the platform's data sources, as its designer view uses it: sign-in, the
    /// parameter and filter prompts, the data sources and their schema and data.
    /// </summary>
    public interface IDataSourceReportViewModel : IDynamicViewModel<DataSourceReport>
    {
        bool IsActive { get; }

        bool IsSignedIn { get; }

        PartitionItem Project { get; }

        SessionInstance Session { get; }

        string GetLocalizedLabel(string name);

        Task<bool> SignIn();

        IEnumerable<DataStoreParameterValueViewModel> ShowParameters(IEnumerable<DataStoreParameter> parameters);

        /// <summary>
        /// Takes the parameter values the filter prompt should work with and returns a bool.
        /// </summary>
        bool ShowFilter(DataStoreParameterValueCollection parameterValues);

        IEnumerable<DataSourceBase> GetAllDataSources();

        /// <summary>
        /// The name is optional and defaults to null.
        /// </summary>
        DataSourceBase GetDataSource(string dataSourceName = null);

        /// <summary>
        /// Each pair joins a platform data source with the DevExpress JsonDataSource for the given
        /// designer document and report.
        /// </summary>
        IEnumerable<(DataSourceBase, JsonDataSource)> SyncDataSources(ReportDesignerDocument reportDesignerDocument, XtraReport xtraReport);

        /// <summary>
        /// The removed data sources are optional and default to null.
        /// </summary>
        void UpdateFederationDataSource(XtraReport xtraReport, IEnumerable<DataComponentBase> xtraDataSources, IEnumerable<DataComponentBase> removedDataSources = null);

        Task<DataSourceFetchResults> LoadData(string dataSourceName, DataStoreParameterValueCollection parameterValues);

        Task<ExpandoObjectSource> LoadDataObjects(string dataSourceName, string objectScopeId, DataStoreParameterValueCollection parameterValues);

        /// <summary>
        /// The images are grouped by entity id, with a list of images for each id.
        /// </summary>
        Task HydrateImagesForJsonDataSourcesAsync(XtraReport report, Dictionary<long, List<DataSourceImageData>> imagesByEntityId);

        /// <summary>
        /// The data source name is optional; FilterPromptViewModel calls its loader with null.
        /// </summary>
        Task<DataSourceSchemaObject> LoadSchema(DataStoreParameterValueCollection parameterValues, string dataSourceName = null);

        Task<string> GetCompanyLogo();

        Task<string> GetProjectLogo();

        JsonSchemaNode CreateSchema(DataSourceSchemaObject root);
    }
}
