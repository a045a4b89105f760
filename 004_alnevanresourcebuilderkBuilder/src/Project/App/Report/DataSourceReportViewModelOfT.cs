/*
 * Backs the editor for a report bound to one or more data sources. It signs in to an environment
 * through a project prompt, asks the user for parameter values and filters, and fetches schema,
 * records, images and logos through a domain client built from the signed-in session.
 * SyncDataSources makes the designer report's data components match the report resource: one
 * JsonDataSource per named source, two object sources for images when media is included, and a
 * FederationDataSource that joins them when more than one source is needed.
 * UpdateFederationDataSource then adds select queries and relations to that federation. State
 * flows between calls: sync fills _dataSourcesWithImages and the two image source fields, which
 * BuildImageDataSourceRelations and HydrateImagesForJsonDataSourcesAsync read later. The fetch
 * methods read ProjectPromptViewModel without a null check, so SignIn has to have created it
 * first.
 */
using AppRepository.Client.Model;
using Caliburn.Micro;
using DevExpress.DataAccess;
using DevExpress.DataAccess.Json;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.DataAccess.DataFederation;
using DevExpress.Diagram.Core.Native;
using DevExpress.Xpf.Reports.UserDesigner;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.UI;
using alnevan.galnelio.datasource;
using alnevan.galnelio.datasource.data;
using alnevan.galnelio.datasource.fetch;
using alnevan.galnelio.datasource.parameter;
using alnevan.galnelio.datasource.schema;
using alnevan.galnelio.domain;
using alnevan.galnelio.kpi;
using alnevan.galnelio.kpi.domain;
using alnevan.galnelio.partition;
using alnevan.galnelio.reporting;
using alnevan.galnelio.reporting.parametervalues;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.reporting;
using alnevan.reporting.Filtering;
using alnevan.reporting.ParameterValues;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.Report;
using alnevan.resourcebuilder.kBuilder.Properties;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell.Environment;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Gemini.Framework;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report
{
    /// <summary>
    /// Generic over the report resource type, so Resource is typed as a DataSourceReport. Besides
    /// editing, it serves as the fetch and prompt back end for the report, handing itself to the
    /// parameter and filter prompt view models.
    /// </summary>
    public class DataSourceReportViewModel<T> : DynamicViewModel<T>, ICloneableViewModel, IDataSourceReportViewModel, IFetchDataResults where T : DataSourceReport
    {
        /// <summary>
        /// Object source named "EntityImage", holding one row per entity and image pair. Set by
        /// SyncDataSources when images are needed; while it or _imageDataSource is null,
        /// HydrateImagesForJsonDataSourcesAsync does nothing.
        /// </summary>
        private ObjectDataSource _entityToImageDataSource = null;
        /// <summary>
        /// Object source named "ImageData", holding one row per distinct image.
        /// HydrateImagesForJsonDataSourcesAsync fills it with the loaded pictures.
        /// </summary>
        private ObjectDataSource _imageDataSource = null;

        public override Uri IconSource => ImageSourceHelper.GetResource("Report.png");

        /// <summary>
        /// Maps a data source name to the column whose value is matched against
        /// EntityImage.EntityId. It is cleared and refilled on each SyncDataSources call and read
        /// when the federation relations are built.
        /// </summary>
        private Dictionary<string, string> _dataSourcesWithImages = new Dictionary<string, string>();

        public DataSourceReportViewModel(T dataSourceReport) : base(dataSourceReport)
        {
        }

        [Browsable(false)]
        public bool HasParameterConflicts
        {
            get
            {
                // Recomputed from all resolved data sources on every read; the parameter list
                // itself is discarded and only the conflict flag is returned.
                DataSourceHelper.GetDataSourcesParameters(GetAllDataSources(), out bool hasConflicts);
                return hasConflicts;
            }
        }

        public override bool CanOpen => true;

        private ExternalReportViewModel _report = null;
        [Browsable(false)]
        public ExternalReportViewModel Report => _report ?? (_report = this as ExternalReportViewModel ?? GetAncestorViewModel<ExternalReportViewModel>());


        [Browsable(false)]
        public bool IsSignedIn => ProjectPromptViewModel?.Environment?.SignedIn == true && ProjectPromptViewModel?.SelectedProject != null;

        [Browsable(false)]
        public Domain Domain => ProjectPromptViewModel?.SelectedDomain.Resource;

        [Browsable(false)]
        public PartitionItem Project => ProjectPromptViewModel?.SelectedProject.PartitionItem;

        [Browsable(false)]
        public FilterViewModel Filter { get; private set; }

        [Browsable(false)]
        public SessionInstance Session
        {
            get
            {
                if (ProjectPromptViewModel != null)
                {
                    // A new SessionInstance is built on every read, from the environment session,
                    // the selected domain and that domain's profile.
                    return new SessionInstance(ProjectPromptViewModel.Environment.Session, ProjectPromptViewModel.SelectedDomain.Resource,
                                                                              ProjectPromptViewModel.Environment.GetDomainProfileForDomain(ProjectPromptViewModel.SelectedDomain.Resource));
                }
                return null;
            }
        }



        [Browsable(false)]
        private ProjectPromptViewModel ProjectPromptViewModel { get; set; } = null;

        [Browsable(false)]
        private kpiClientContext KpiClientContext =>
            kpiClientContext.CreateForDomainProject(Session,
                                                ProjectPromptViewModel.SelectedDomain.Resource.Key, "",
                                                ProjectPromptViewModel.Environment.GetDomainProfileForDomain(ProjectPromptViewModel.SelectedDomain.Resource)?.Key.ToString(),
                                                ProjectPromptViewModel.SelectedAppList?.Resource.Key.Id ?? ProjectPromptViewModel.SelectedProject.PartitionItem.EntityId);

        /// <summary>
        /// Localizes a parameter label in the default culture. With no App the name is returned as
        /// given. Otherwise one pair of enclosing brackets is stripped, so "[Total]" is looked up
        /// as "Total". The search order is app labels (or external report labels), then imported
        /// culture labels. When nothing matches, the stripped name is returned.
        /// </summary>
        public string GetLocalizedLabel(string name)
        {
            var app = App;
            if (app == null)
            {
                return name;
            }

            if (name != null && name.StartsWith("[") && name.EndsWith("]"))
            {
                name = name.Substring(1, name.Length - 2);
            }

            var labels = ApplicationService.GetResourcesForApp(App.Resource, a => a.Cultures?.Cultures?.FirstOrDefault(c => c.Code == AppViewModel.DefaultCultureCode)?.Labels);
            // When the app has no parent view model, the external report's labels replace the
            // app's labels, not adding to them.
            if (App.ParentViewModel == null)
            {
                labels = ApplicationService.GetResourcesForExternalReport(Report.Resource, a => a.Cultures?.Cultures?.FirstOrDefault(c => c.Code == AppViewModel.DefaultCultureCode)?.Labels);
            }

            // Only the first label whose key equals the name is used.
            var kv = labels.Select(l => l.Resource.Value).FirstOrDefault(l => l.Key == name);
            if (kv != null)
            {
                return kv.Value;
            }

            // Fallback for labels that come from imported cultures rather than the resource's own
            // cultures.
            kv = ApplicationService.GetImportedCultureLabels(App.ImportCultures, AppViewModel.DefaultCultureCode).FirstOrDefault(l => l.Key == name);
            return kv?.Value ?? name;
        }

        /// <summary>
        /// Only an explicit false result keeps the session. A null or true result signs out and
        /// drops the prompt, so the next SignIn builds a new prompt with a fresh environment list.
        /// </summary>
        public override void TryClose(bool? dialogResult = null)
        {
            base.TryClose(dialogResult);
            if (dialogResult != false)
            {
                ProjectPromptViewModel?.Environment?.SignOut();
                ProjectPromptViewModel = null;
            }
        }

        /// <summary>
        /// The prompt is created once and reused, listing the user's environments sorted by name,
        /// with production included. It is shown on every call, even when already signed in, and
        /// the result reports whether the user accepted it.
        /// </summary>
        public async Task<bool> SignIn()
        {
            if (ProjectPromptViewModel == null)
            {
                var _ = new alnevan.resourcebuilder.kBuilder.Shell.Environment.Environment();
                var userEnvironments = await ApplicationService.GetUserEnvironments();
                ProjectPromptViewModel = new ProjectPromptViewModel(App?.RootName, userEnvironments.Select(e => e.Name).OrderBy(s => s)) { IncludeProduction = true };
            }
            Shell.ShowInput("Projects", null, null, null, ProjectPromptViewModel);
            return ProjectPromptViewModel.Accepted;
        }

        /// <summary>
        /// Builds one value view model per parameter, matched on its concrete parameter type and
        /// seeded with the parameter's default value, then shows them all in one prompt. The result
        /// is empty when there are no parameters or when the user cancels. Otherwise it is the
        /// edited value view models in input order.
        /// </summary>
        public IEnumerable<DataStoreParameterValueViewModel> ShowParameters(IEnumerable<DataStoreParameter> parameters)
        {
            if (parameters == null || !parameters.Any())
            {
                return Enumerable.Empty<DataStoreParameterValueViewModel>();
            }

            var papVm = new ParametersPromptViewModel(this, this);
            foreach (var parameter in parameters)
            {
                DataStoreParameterValueViewModel dpvVm = null;
                switch (parameter)
                {
                    case BoolDataStoreParameter bp:
                        dpvVm = new BoolDataStoreParameterValueViewModel(papVm) { Value = bp.DefaultValue() };
                        break;
                    case DateTimeDataStoreParameter dtdp:
                        dpvVm = new DateTimeDataStoreParameterValueViewModel(papVm) { Value = dtdp.DefaultValue() };
                        break;
                    case DoubleDataStoreParameter dp:
                        dpvVm = new DoubleDataStoreParameterValueViewModel(papVm) { Value = dp.DefaultValue() };
                        break;
                    case IntegerDataStoreParameter ip:
                        dpvVm = new IntegerDataStoreParameterValueViewModel(papVm) { Value = ip.DefaultValue() };
                        break;
                    case TextDataStoreParameter tp:
                        dpvVm = new TextDataStoreParameterValueViewModel(papVm) { Value = tp.DefaultValue() };
                        break;
                    // A lookup value carries its list, multi-value flag and default. One-to-one is
                    // the opposite of AllowMultiple, so a single-choice lookup is shown as
                    // one-to-one.
                    case LookupDataStoreParameter lp:
                        var lpv = new LookupDataStoreParameterValue();
                        lpv.IsMultiValue(lp.AllowMultiple());
                        lpv.LookupList(lp.LookupList());
                        lpv.Value(lp.DefaultValue());
                        dpvVm = new LookupDataStoreParameterValueViewModel(papVm, lpv) { IsOneToOne = !lp.AllowMultiple() };

                        break;
                    // Unlike the other cases, an entity parameter gets no default value; only its
                    // entity definition and multiplicity are set.
                    case EntityDataStoreParameter ep:
                        var epv = new EntityDataStoreParameterValue();
                        epv.IsMultiValue(ep.AllowMultiple());
                        dpvVm = new EntityDataStoreParameterValueViewModel(papVm, epv)
                                    {
                                        IsOneToOne = !ep.AllowMultiple(),
                                        EntityDef = ep.EntityDef()
                                    }; break;
                }
                dpvVm.Name = parameter.Name();
                // Labels pass through GetLocalizedLabel, so a bracketed key such as "[Region]" is
                // shown in the default culture.
                dpvVm.Label = GetLocalizedLabel(parameter.Label());
                dpvVm.AllowNull = parameter.AllowNull();
                papVm.ParameterValues.Add(dpvVm);
            }
            Shell.ShowInput("Parameters", null, null, null, papVm);
            return papVm.Accepted ? papVm.ParameterValues : Enumerable.Empty<DataStoreParameterValueViewModel>();
        }

        /// <summary>
        /// Returns true without prompting for any source that is not a QueryDataSource. Otherwise
        /// the current Filter is offered as the only existing choice, and LoadSchema is passed
        /// along so the prompt can read fields. Filter is replaced only on accept; cancel returns
        /// false and leaves Filter unchanged.
        /// </summary>
        public bool ShowFilter(DataStoreParameterValueCollection parameterValues)
        {
            // Only QueryBased DataSources can be filtered.
            if (!(GetDataSource() is QueryDataSource))
            {
                return true;
            }

            var filterVms = Enumerable.Empty<FilterViewModel>();
            if (Filter != null)
            {
                filterVms = new[] { Filter };
            }
            var pp = new FilterPromptViewModel(this, parameterValues, filterVms, LoadSchema);
            Shell.ShowInput("Filters", null, null, null, pp);
            if (pp.Accepted)
            {
                Filter = pp.SelectedFilter;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lists the primary source first, then each entry of the report's DataSources. References
        /// are resolved by name through GetDataSource; names that resolve to nothing are skipped,
        /// and inline sources are added as they are.
        /// </summary>
        public IEnumerable<DataSourceBase> GetAllDataSources()
        {
            var dataSources = new List<DataSourceBase>();

            var report = Resource;
            if (!String.IsNullOrEmpty(report.DataSourceName()))
            {
                var ds = GetDataSource(report.DataSourceName());
                if (ds != null)
                {
                    dataSources.Add(ds);
                }
            }

            foreach (var dataSource in report.DataSources())
            {
                switch (dataSource)
                {
                    case DataSourceReference dsRef:
                        var ds = GetDataSource(dsRef.Name());
                        if (ds != null)
                        {
                            dataSources.Add(ds);
                        }
                        break;
                    default:
                        dataSources.Add(dataSource);
                        break;
                }
            }
            return dataSources;
        }
        /// <summary>
        /// With no name given, the view model's DataSourceName property value is used. An empty
        /// result returns null. The app's data sources are searched first; when App is null or has
        /// no match, the external report's resources are searched.
        /// </summary>
        public DataSourceBase GetDataSource(string dataSourceName = null)
        {

            if (String.IsNullOrEmpty(dataSourceName))
            {
                dataSourceName = this.GetPropertyValue<string>("DataSourceName");
            }
            if (String.IsNullOrEmpty(dataSourceName))
            {
                return null;
            }

            return App?.DataSources.Select(ds => ds.Resource).FirstOrDefault(ds => ds.Name() == dataSourceName)
                ?? ApplicationService.GetResourcesForExternalReport(Report.Resource, a => a.DataSources()).Select(ds => ds.Resource).FirstOrDefault(ds => ds.Name() == dataSourceName);
        }

        /// <summary>
        /// Makes the designer report's data components match the resource and returns each resolved
        /// source paired with its JsonDataSource, primary first. Unrelated JSON and expando sources
        /// are removed, and missing ones are created. Image sources are added or removed as media
        /// requires. The report is bound to a federation or straight to the single JSON source.
        /// With no designer document open, the report is changed directly instead of through
        /// diagram transactions.
        /// </summary>
        public IEnumerable<(DataSourceBase, JsonDataSource)> SyncDataSources(ReportDesignerDocument reportDesignerDocument, XtraReport xtraReport)
        {
            var results = new List<(DataSourceBase, JsonDataSource)>();

            // Cleared first so the image map reflects only the sources kept by this sync.
            _dataSourcesWithImages.Clear();

            var primaryDataSourceName = Resource.DataSourceName();
            var primaryDs = GetDataSource(primaryDataSourceName);
            var reportDataSourceNames = new List<string>();
            // Secondary sources are kept only when the primary is a DataStoreDataSource, and only
            // those that are DataStore sources themselves. For any other primary, the list holds
            // just the primary name.
            if (primaryDs is DataStoreDataSource)
            {
                // Only include other DataStore Sources, not JSON sources
                reportDataSourceNames = Resource.DataSources()?.Where(ds => IsDataStoreDataSource(ds) && ds.Name() != primaryDataSourceName).Select(ds => ds.Name()).Distinct().ToList() ?? new List<string>();
            }

            if (!String.IsNullOrEmpty(primaryDataSourceName))
            {
                // Renaming the report's existing primary JSON source to the resource name lets the
                // name match below find and reuse it rather than remove it.
                if (xtraReport.DataSource is JsonDataSource primaryJsonDs)
                {
                    primaryJsonDs.Name = primaryDataSourceName;
                }
                // Inserted at index 0, so results[0] is the primary whenever it resolves.
                reportDataSourceNames.Insert(0, primaryDataSourceName);
            }

            // Only JSON and expando components are candidates here; object and federation sources
            // are handled further down.
            var xtraDataSources = DataSourceManager.GetDataSources(xtraReport, false).Where(ds => ds is JsonDataSource || ds is ExpandoObjectSource).Select(ds => ds).ToList();

            var diagramItem = reportDesignerDocument?.ReportModel;
            var designerHost = diagramItem?.DesignerHost;
            // remove xtraDataSources that are not related to data sources that belong to toe report
            var xtraDataSourcesToRemove = xtraDataSources.Where(ds => (ds is ExpandoObjectSource || (ds is JsonDataSource jds && !reportDataSourceNames.Contains(jds.Name)))).ToList();
            foreach (var xtraDataSourceToRemove in xtraDataSourcesToRemove)
            {
                RemoveXtraReportDataSource(reportDesignerDocument, xtraReport, xtraDataSourceToRemove);
            }

            var jsonDataSources = new List<DataComponentBase>();
            // sync remaining data sources
            foreach (var reportDataSourceName in reportDataSourceNames)
            {
                var dataSource = GetDataSource(reportDataSourceName);
                if (dataSource != null)
                {
                    var jsonDataSource = xtraDataSources.OfType<JsonDataSource>().FirstOrDefault(ds => ds.Name == reportDataSourceName);
                    if (jsonDataSource == null)
                    {
                        jsonDataSource = new JsonDataSource() { Name = reportDataSourceName };
                        jsonDataSources.Add(jsonDataSource);
                        if (diagramItem != null)
                        {
                            var dataSourceItem = diagramItem.Factory.GetModel(jsonDataSource);
                            diagramItem.MakeChanges(changes => AddRemoveDiagramItemActions.AddItem(changes.Transaction, dataSourceItem, diagramItem));
                        }
                    }

                    if (Resource.IncludeMediaImages())
                    {
                        if (dataSource is DataStoreDataSource dss && dss.IncludeMedia())
                        {
                            // An empty MediaIdColumn falls back to "Id". For example, a DataStore
                            // source "Orders" with media and no column set maps "Orders" to "Id".
                            _dataSourcesWithImages[dataSource.Name()] = dss.MediaIdColumn().NullIfEmpty() ?? "Id";
                        }
                    }

                    results.Add((dataSource, jsonDataSource));
                }
            }

            var allDataSources = results.Select(r => r.Item2).ToList<DataComponentBase>();

            // Existing image sources are recognised only by the names "EntityImage" and
            // "ImageData".
            var imageDataSources = DataSourceManager.GetDataSources(xtraReport, false).Where(ds => ds is ObjectDataSource o && (o.Name == "EntityImage" || o.Name == "ImageData")).Select(ds => ds as ObjectDataSource).ToList();
            if (_dataSourcesWithImages.Any())
            {
                // New image sources are created only when neither name exists; they are then typed
                // by DataSourceEntityImage and DataSourceImageData.
                if (!imageDataSources.Any())
                {
                    var imageDataSource = AddImageDataSource(diagramItem, "EntityImage", typeof(alnevan.galnelio.datasource.data.DataSourceEntityImage));
                    jsonDataSources.Add(imageDataSource);
                    imageDataSources.Add(imageDataSource);

                    imageDataSource = AddImageDataSource(diagramItem, "ImageData", typeof(alnevan.galnelio.datasource.data.DataSourceImageData));
                    jsonDataSources.Add(imageDataSource);
                    imageDataSources.Add(imageDataSource);
                }

                // Kept in fields so HydrateImagesForJsonDataSourcesAsync can later swap in the
                // loaded rows.
                _entityToImageDataSource = imageDataSources.FirstOrDefault(ds => ds.Name == "EntityImage");
                _imageDataSource = imageDataSources.FirstOrDefault(ds => ds.Name == "ImageData");
                allDataSources.AddRange(imageDataSources);
            }
            else
            {
                // remove any object data sources if not needed
                foreach (var imageDataSource in imageDataSources)
                {
                    // Also added to the removal list, so UpdateFederationDataSource drops any
                    // federation queries built on them.
                    xtraDataSourcesToRemove.Add(imageDataSource);
                    RemoveXtraReportDataSource(reportDesignerDocument, xtraReport, imageDataSource);
                }
            }


            // A federation is needed when more than one source resolved or when images are joined
            // in through relations. For example, "Orders" plus "Lines" gives a federation named
            // "Alnevan" with DataMember set to "Orders".
            if (results.Count > 1 || _dataSourcesWithImages.Any())
            {
                // An existing federation is kept as it is; its queries are brought up to date by
                // UpdateFederationDataSource below.
                if (!(xtraReport.DataSource is FederationDataSource))
                {
                    var federationDS = new FederationDataSource() { Name = "Alnevan" };
                    if (diagramItem != null)
                    {
                        var dataSourceItem = diagramItem.Factory.GetModel(federationDS);
                        diagramItem.MakeChanges(changes => AddRemoveDiagramItemActions.AddItem(changes.Transaction, dataSourceItem, diagramItem));
                        diagramItem.MakeChanges(changes => changes.SetProperty(xtraReport, r => r.DataSource, federationDS));
                        diagramItem.MakeChanges(changes => changes.SetProperty(xtraReport, r => r.DataMember, primaryDataSourceName));
                    }
                    else
                    {
                        xtraReport.DataSource = federationDS;
                        xtraReport.DataMember = primaryDataSourceName;
                    }
                }
            }
            else if (results.Count == 1 && !_dataSourcesWithImages.Any())
            {
                // _only_ Matters for Pop-out preview functionality - remove the FederationDataSource (so it doesn't require JsonDataSources)
                var federationExists = xtraReport.DataSource as FederationDataSource;
                if (federationExists != null)
                {
                    designerHost?.Container.Remove(federationExists);
                    xtraReport.ComponentStorage.Remove(federationExists);
                    if (diagramItem != null)
                    {
                        var dataSourceItem = diagramItem.Factory.GetModel(federationExists);
                        diagramItem.MakeChanges(changes => AddRemoveDiagramItemActions.RemoveItem(changes.Transaction, dataSourceItem));
                    }
                }

                if (diagramItem != null)
                {
                    diagramItem.MakeChanges(changes => changes.SetProperty(xtraReport, r => r.DataSource, results[0].Item2));
                    diagramItem.MakeChanges(changes => changes.SetProperty(xtraReport, r => r.DataMember, (IComponent)null));
                }
                else
                {
                    xtraReport.DataSource = results[0].Item2;
                    xtraReport.DataMember = null;
                }
            }
            // Runs for every branch but acts only when the report's DataSource is a federation. It
            // receives the JSON sources plus any image sources, and the removed components so
            // their queries are dropped.
            UpdateFederationDataSource(xtraReport, allDataSources, xtraDataSourcesToRemove.Where(ds => ds is DataComponentBase).Select(ds => ds as DataComponentBase));
            // Newly created components are registered with the report last, after the federation
            // queries referring to them have been built.
            DataSourceManager.AddDataSources(xtraReport, jsonDataSources.ToArray());
            return results;
        }

        /// <summary>
        /// Creates an object source whose DataSource is a Type, so its fields come from that type
        /// until HydrateImagesForJsonDataSourcesAsync assigns real rows. It is added to the diagram
        /// only when a designer is open.
        /// </summary>
        private static ObjectDataSource AddImageDataSource(XtraReportDiagramItem diagramItem, string imageDataSourceName, Type objectType)
        {
            var imageDataSource = new ObjectDataSource { Name = imageDataSourceName, DataSource = objectType };
            if (diagramItem != null)
            {
                var dataSourceItem = diagramItem.Factory.GetModel(imageDataSource);
                diagramItem.MakeChanges(changes => AddRemoveDiagramItemActions.AddItem(changes.Transaction, dataSourceItem, diagramItem));
            }
            return imageDataSource;
        }


        /// <summary>
        /// Every report element bound to the source is unbound first, so none is left pointing at a
        /// removed component. A DataComponentBase is then taken out of the designer container, the
        /// report's component storage and the diagram. Any other object is only unbound.
        /// </summary>
        private static void RemoveXtraReportDataSource(ReportDesignerDocument reportDesignerDocument, XtraReport xtraReport, object xtraDataSourceToRemove)
        {
            var diagramItem = reportDesignerDocument?.ReportModel;
            var designerHost = diagramItem?.DesignerHost;

            foreach (var item in DataSourceManager.GetDataSourceAssignablesByDataSource(xtraReport, xtraDataSourceToRemove, false))
            {
                item.DataSource = null;
            }
            if (xtraDataSourceToRemove is DataComponentBase dataCmp)
            {
                designerHost?.Container.Remove(dataCmp);
                xtraReport.ComponentStorage.Remove(dataCmp);
                if (diagramItem != null)
                {
                    var dataSourceItem = diagramItem.Factory.GetModel(dataCmp);
                    diagramItem?.MakeChanges(changes => AddRemoveDiagramItemActions.RemoveItem(changes.Transaction, dataSourceItem));
                }
            }
        }

        /// <summary>
        /// Does nothing unless the report is bound to a FederationDataSource. Queries for removed
        /// sources are dropped. Then each JSON source that has a schema, and each object source,
        /// gets a select-all query if no query uses it yet. Image relations are added and the
        /// result schema is rebuilt.
        /// </summary>
        public void UpdateFederationDataSource(XtraReport xtraReport, IEnumerable<DataComponentBase> xtraDataSources, IEnumerable<DataComponentBase> removedDataSources = null)
        {
            var federationDs = (xtraReport?.DataSource as FederationDataSource);
            if (federationDs != null)
            {
                if (removedDataSources != null && removedDataSources.Any())
                {
                    // Walks backwards so removing a query does not shift indices that are still to
                    // be visited.
                    for (int i = federationDs.Queries.Count - 1; i >= 0; i--)
                    {
                        var query = federationDs.Queries[i];
                        if (removedDataSources.Any(ds => ds.Name == query.ActualName))
                        {
                            federationDs.Queries.Remove(query);
                        }
                    }
                }

                var selectNodes = new List<SelectNode>();
                foreach (var dataSource in xtraDataSources)
                {
                    // JSON sources without a schema are skipped; they get a query on a later call,
                    // once a schema has been set.
                    if ((dataSource is JsonDataSource jsonDS && jsonDS.Schema != null) || dataSource is ObjectDataSource)
                    {
                        // Matched by source name, so repeated syncs do not add duplicate queries.
                        var query = federationDs.Queries.FirstOrDefault(q => q.Sources.Any(s => s.Name == dataSource.Name));
                        if (query == null)
                        {
                            // The query takes the data source's name, which is the name the
                            // relations refer to as master or detail query.
                            var selectNode = DevExpress.DataAccess.DataFederation.QueryBuildingExtensions.From(new Source(dataSource.Name, dataSource)).SelectAllColumns().Build(dataSource.Name);
                            selectNodes.Add(selectNode);
                        }
                    }
                }
                federationDs.Queries.AddRange(selectNodes);

                BuildImageDataSourceRelations(federationDs);

                // Rebuilt after queries and relations change, so the report's field list reflects
                // them.
                federationDs.RebuildResultSchema();
            }
        }

        /// <summary>
        /// Adds EntityImage to ImageData joined on ImageId, plus one relation from each media
        /// source to EntityImage. For example, "Orders" mapped to "Id" joins Orders.Id to
        /// EntityImage.EntityId, and then EntityImage.ImageId to ImageData.ImageId. Existing
        /// relations are checked first, so repeated calls add nothing twice. Relations are never
        /// removed here.
        /// </summary>
        private void BuildImageDataSourceRelations(FederationDataSource federationDataSource)
        {
            if (_dataSourcesWithImages.Any())
            {
                // media source to image source
                if (!federationDataSource.Relations.Any(r => r.MasterQueryName == "EntityImage"))
                {
                    federationDataSource.Relations.Add(new FederationMasterDetailInfo()
                    {
                        MasterQueryName = "EntityImage",
                        DetailQueryName = "ImageData",
                        KeyColumns =
                        {
                            new FederationRelationColumnInfo
                            {
                                ParentKeyColumn = "ImageId",
                                NestedKeyColumn = "ImageId",
                                ConditionOperator = FederationConditionType.Equal
                            }
                        }
                    });
                }

                foreach (var dataSource in _dataSourcesWithImages)
                {// Add relations
                    if (!federationDataSource.Relations.Any(r => r.MasterQueryName == dataSource.Key && r.DetailQueryName == "EntityImage"))
                    {
                        federationDataSource.Relations.Add(new FederationMasterDetailInfo()
                        {
                            MasterQueryName = dataSource.Key,
                            DetailQueryName = "EntityImage",
                            KeyColumns =
                           {
                                new FederationRelationColumnInfo
                                {
                                    ParentKeyColumn = dataSource.Value,
                                    NestedKeyColumn = "EntityId",
                                    ConditionOperator = FederationConditionType.Equal
                                }
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// A reference is resolved by name before the type test; a reference that resolves to
        /// nothing yields false.
        /// </summary>
        private bool IsDataStoreDataSource(DataSourceBase dataSource)
        {
            if (dataSource is DataSourceReference)
            {
                dataSource = GetDataSource(dataSource.Name());
            }
            return dataSource is DataStoreDataSource;
        }

        /// <summary>
        /// Returns null when not signed in or when the name does not resolve. The current Filter is
        /// applied only to query sources. The loop runs AddRecords over the records, which rewrites
        /// their nested attributes in place. Within this call, each nested object with an "id" then
        /// holds the first record seen with that id.
        /// </summary>
        public async Task<DataSourceFetchResults> LoadData(string dataSourceName, DataStoreParameterValueCollection parameterValues)
        {
            if (ProjectPromptViewModel.Environment.SignedIn)
            {
                var dataSource = GetDataSource(dataSourceName);
                if (dataSource == null)
                {
                    return null;
                }


                var results = await FetchDataResults(dataSource, parameterValues, dataSource is QueryDataSource ? Filter?.Filter : null);
                var records = new Dictionary<long, FetchRecord>();
                foreach (var record in results.Records)
                {
                    AddRecords(record, records);
                }

                return results;
            }
            return null;
        }
        /// <summary>
        /// Like LoadData, but the objectScopeId is passed on so the fetch registers schema
        /// collections under that scope. The records are then turned into expando objects. Finish
        /// runs on the holder before the objects are read, and image data is filled in afterwards
        /// from the holder's image objects.
        /// </summary>
        public async Task<ExpandoObjectSource> LoadDataObjects(string dataSourceName, string objectScopeId, DataStoreParameterValueCollection parameterValues)
        {
            if (ProjectPromptViewModel.Environment.SignedIn)
            {
                var dataSource = GetDataSource(dataSourceName);
                if (dataSource == null)
                {
                    return null;
                }

                var dataSourceHolder = new MemoryDataSourceData(ReportDataSourceType.ObjectBased, Resource.IncludeMediaImages());
                var results = await FetchDataResults(dataSource, parameterValues, dataSource is QueryDataSource ? Filter?.Filter : null, objectScopeId);

                dataSourceHolder.AddRecords(results.Records.ToArray());
                dataSourceHolder.Finish();
                var expandoDataSource = dataSourceHolder.GetDataObjects(objectScopeId);
                await HydrateImageDataForObjectDataSourceAsync(dataSourceHolder);
                return expandoDataSource;
            }
            return null;
        }

        /// <summary>
        /// Skips when there are no images or SyncDataSources has not set both image sources. Images
        /// are de-duplicated by ImageId, keeping the first. One EntityImage row is made per entity
        /// and image pair. For example, entity 5 with images 10 and 11, and entity 6 with image 10,
        /// gives three EntityImage rows and two ImageData rows.
        /// </summary>
        public async Task HydrateImagesForJsonDataSourcesAsync(XtraReport report, Dictionary<long, List<DataSourceImageData>> imagesByEntityId)
        {
            if (imagesByEntityId.Any() && _entityToImageDataSource != null && _imageDataSource != null)
            {
                var imagesById = imagesByEntityId.SelectMany(entityId => entityId.Value).GroupBy(imageData => imageData.ImageId).Select(g => g.First()).ToDictionary(imageData => imageData.ImageId);
                var entityImages = imagesByEntityId.SelectMany(entityId => entityId.Value.Select(imageData => new DataSourceEntityImage { EntityId = entityId.Key, ImageId = imageData.ImageId })).ToArray();
                _entityToImageDataSource.DataSource = entityImages;

                var fileIds = entityImages.Select(entityImages => entityImages.ImageId).Distinct().ToArray();
                // All distinct image ids are requested in one zip download.
                using (var zipFile = await new kpiDomainClient(KpiClientContext).FileRepository().GetFilesInZip(fileIds))
                {
                    using (var zipArchive = new ZipArchive(zipFile, ZipArchiveMode.Read))
                    {
                        foreach (var zipEntry in zipArchive.Entries)
                        {
                            // The entry's name without its extension is read as the file id, so
                            // "42.png" gives 42.
                            var fileId = TypeHelper.ToInteger(Path.GetFileNameWithoutExtension(zipEntry.Name));
                            System.Drawing.Image image = ReadImage(zipEntry);
                            imagesById[fileId].ImageData = image;
                        }
                    }
                }

                // Assigned after the loop so the ImageData source sees rows that already hold
                // their pictures.
                _imageDataSource.DataSource = imagesById.Values;
            }
        }
        /// <summary>
        /// Does nothing when the holder collected no image objects. Zip entries whose id is not in
        /// the holder are skipped. One Image instance is shared by every object that refers to the
        /// same file id.
        /// </summary>
        private async Task HydrateImageDataForObjectDataSourceAsync(MemoryDataSourceData dataSourceHolder)
        {
            if (dataSourceHolder.ImageObjectsByFileId.Any())
            {
                using (var zipFile = await new kpiDomainClient(KpiClientContext).FileRepository().GetFilesInZip(dataSourceHolder.ImageIds))
                {
                    using (var zipArchive = new ZipArchive(zipFile, ZipArchiveMode.Read))
                    {
                        foreach (var zipEntry in zipArchive.Entries)
                        {
                            var fileId = TypeHelper.ToInteger(Path.GetFileNameWithoutExtension(zipEntry.Name));
                            if (dataSourceHolder.ImageObjectsByFileId.TryGetValue(fileId, out var objectList))
                            {
                                System.Drawing.Image image = ReadImage(zipEntry);

                                foreach (dynamic obj in objectList)
                                {
                                    obj.ImageData = image;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The image is read from a copy of the entry that stays open, as GDI+ needs its stream for
        /// the image's lifetime.
        /// </summary>
        private static System.Drawing.Image ReadImage(ZipArchiveEntry zipEntry)
        {
            var imageStream = new MemoryStream();
            using (var entryStream = zipEntry.Open())
            {
                entryStream.CopyTo(imageStream);
            }
            // CopyTo leaves the position at the end; it is reset so Image.FromStream reads from
            // the first byte.
            imageStream.Position = 0;
            return System.Drawing.Image.FromStream(imageStream);
        }

        /// <summary>
        /// Registers each record by its "id" attribute and recurses into nested objects and arrays.
        /// A record without "id" returns null and is not registered. The first record with a given
        /// id is registered before its children, so a child repeating that id resolves to it. Any
        /// later duplicate returns the earlier record, and nested children are replaced by
        /// serialised copies of these records.
        /// </summary>
        private FetchRecord AddRecords(FetchRecord record, Dictionary<long, FetchRecord> records)
        {
            if (!record.attributes.TryGetValue("id", out var appIdValue))
            {
                return null;
            }

            var appId = appIdValue.Value<long>();
            if (!records.TryGetValue(appId, out var previousRecord))
            {
                records.Add(appId, record);
                foreach (var key in record.attributes)
                {
                    if (key.Value is JObject jObject)
                    {
                        // Each nested value is converted to its own FetchRecord before recursing,
                        // so the JSON token and the converted record are separate objects.
                        var childFetchRecord = (FetchRecord)jObject.ToObject(typeof(FetchRecord));
                        var newRecord = AddRecords(childFetchRecord, records);
                        if (newRecord != null)
                        {
                            record.attributes[key.Key] = JObject.FromObject(newRecord);
                        }

                    }
                    else if (key.Value is JArray jArray)
                    {
                        var newJsonArray = new JArray();
                        foreach (var childJsonObject in jArray.Children<JObject>())
                        {
                            var childFetchRecord = (FetchRecord)childJsonObject.ToObject(typeof(FetchRecord));
                            var newRecord = AddRecords(childFetchRecord, records);
                            if (newRecord != null)
                            {
                                newJsonArray.Add(JObject.FromObject(newRecord));
                            }
                        }

                        // The original array is kept when no child had an id, since every child
                        // then returned null and the new array stayed empty.
                        if (newJsonArray.HasValues)
                        {
                            record.attributes[key.Key] = newJsonArray;
                        }
                    }

                }
                return record;
            }
            else
            {
                return previousRecord;
            }
        }

        /// <summary>
        /// Builds the request by serialising the resource source to JSON and reading it back as a
        /// FetchDataSource. Pages are then fetched from index 0 until the collected count reaches
        /// totalRecordCount. For example, a query taking 100 with 250 records makes requests for
        /// pages 0, 1 and 2. Non-query sources use a page size of 1. At least one request is always
        /// made.
        /// </summary>
        public async Task<DataSourceFetchResults> FetchDataResults(DataSourceBase dataSource, DataStoreParameterValueCollection parameterValues = null, alnevan.galnelio.reporting.filtering.Filter filter = null, string objectScopeId = null, CancellationToken? cancellationToken = null)
        {
            var domainClient = new kpiDomainClient(KpiClientContext);
            var jsonDataSource = JsonConvert.SerializeObject(dataSource);
            var results = new DataSourceFetchResults() { ImagesByRecordId = new Dictionary<long, List<DataSourceImageData>>() };
            var records = new List<FetchRecord>();
            var page = -1;
            var fetch = new FetchRequest
            {
                filter = filter,
                dataSource = JsonConvert.DeserializeObject<FetchDataSource>(jsonDataSource),
                DataStoreParameterValues = parameterValues,
                includeEntityDef = true,
                IncludeImageIds = Resource.IncludeMediaImages(),
            };

            try
            {
                FetchResult fetchResult;
                do
                {
                    fetch.pageIndex = ++page;
                    fetch.pageSize = (dataSource as QueryDataSource)?.Query().Take() ?? 1;
                    fetchResult = await domainClient.DataSources().Fetch(fetch, cancellationToken ?? CancellationToken.None);
                    // Image lists are merged by parent id, so a later page replaces an earlier
                    // list for the same parent.
                    if (fetchResult.ImagesByParentId?.Any() == true)
                    {
                        foreach (var parentImageDataPairs in fetchResult.ImagesByParentId)
                        {
                            results.ImagesByRecordId[parentImageDataPairs.Key] = parentImageDataPairs.Value;
                        }
                    }
                    // This needs to be collected before pulling out the Json
                    if (objectScopeId != null)
                    {
                        ExpandoObjectTypeDescriptionProvider.AddSchemaCollection(objectScopeId, fetchResult.SchemaCollection);
                    }

                    records.AddRange(fetchResult.records);
                } while (records.Count < fetchResult.totalRecordCount);
            }
            catch (alnevan.galnelio.service.ServiceException)
            {
                // The error is shown to the user and the exception rethrown, so callers still see
                // the failure.
                Shell.ShowError("The environment failed with a service error. Check Output for details.");
                throw;
            }

            results.Records = records;
            return results;
        }

        /// <summary>
        /// Asks for the schema with a one-row request on page 0. A null root shows an error worded
        /// for DataStore sources or for other sources, and is still returned. Returns null without
        /// a request when not signed in. A null name falls back to the DataSourceName property, as
        /// in GetDataSource.
        /// </summary>
        public async Task<DataSourceSchemaObject> LoadSchema(DataStoreParameterValueCollection parameterValues, string dataSourceName = null)
        {
            if (ProjectPromptViewModel.Environment.SignedIn)
            {
                var client = new kpiDomainClient(KpiClientContext);

                var dataSource = GetDataSource(dataSourceName);
                var jsonDataSource = JsonConvert.SerializeObject(dataSource);
                var fetchDs = new FetchRequest
                {
                    pageIndex = 0,
                    pageSize = 1,
                    dataSource = JsonConvert.DeserializeObject<FetchDataSource>(jsonDataSource),
                    DataStoreParameterValues = parameterValues
                };
                try
                {
                    var result = await client.DataSources().Schema(fetchDs);
                    if (result.Root == null)
                    {
                        if (dataSource is DataStoreDataSource)
                        {
                            Shell.ShowError("Failed to retrieve schema for the Data Source. Please ensure the Data Store is enabled and configured correctly in the environment.");
                        }
                        else
                        {
                            Shell.ShowError("Failed to retrieve schema for the Data Source. Please ensure the environment is configured correctly.");
                        }
                    }

                    return result.Root;
                }
                catch (alnevan.galnelio.service.ServiceException)
                {
                    Shell.ShowError("The environment failed with a service error.  Check Output for details.");
                    throw;
                }
            }
            else
            {
                return null;
            }
        }

        public Task<string> GetCompanyLogo()
        {
            // Completes with null when there is no App or the environment is signed out. Otherwise
            // it fetches by this view model's Name and the app's root name.
            return (App != null && ProjectPromptViewModel.Environment.SignedIn) ? new kpiDomainClient(KpiClientContext).Reports().GetCompanyLogo(Name, App.RootName) : Task.FromResult<string>(null);
        }

        public Task<string> GetProjectLogo()
        {
            // Uses the same sign-in and App checks as GetCompanyLogo, but the request takes no
            // arguments.
            return (App != null && ProjectPromptViewModel.Environment.SignedIn) ? new kpiDomainClient(KpiClientContext).Reports().GetProjectLogo() : Task.FromResult<string>(null);
        }


        /// <summary>
        /// The source is named "Alnevan", the same name used for the FederationDataSource created
        /// during sync.
        /// </summary>
        public JsonDataSource CreateDataSource(DataSourceSchemaObject root)
        {
            var jsonDataSource = new JsonDataSource();
            jsonDataSource.Name = "Alnevan";
            // The schema tree comes from CreateSchema, so the top node is always an array named
            // after the schema root.
            jsonDataSource.Schema = CreateSchema(root);

            return jsonDataSource;
        }


        public override void Open()
        {
            // The busy indicator is set before opening, so it covers the time base.Open takes,
            // until the UI goes idle.
            IoC.Get<UIService>().SetBusyUntilIdle();
            base.Open();
        }

        /// <summary>
        /// Adds each schema node as a selected child of root; a null list adds nothing. Attributes
        /// become Property nodes with a CLR type, where Image maps to object and an unmapped
        /// attribute type throws InvalidOperationException. Nested objects recurse, becoming Object
        /// nodes when one-to-one and Array nodes otherwise. A node of any other kind is added as a
        /// Property with no type.
        /// </summary>
        private void AddAttributes(IEnumerable<DataSourceSchemaNode> attributes, JsonSchemaNode root)
        {
            if (attributes == null)
            {
                return;
            }

            foreach (var attribute in attributes)
            {
                var jsonNode = new JsonSchemaNode() { Name = attribute.Name, Selected = true, NodeType = JsonNodeType.Property };
                switch (attribute)
                {
                    case DataSourceSchemaAttribute att:
                        switch (att.Type)
                        {
                            case DataSourceSchemaAttributeType.String:
                                jsonNode.Type = typeof(string);
                                break;
                            case DataSourceSchemaAttributeType.Boolean:
                                jsonNode.Type = typeof(bool);
                                break;
                            case DataSourceSchemaAttributeType.DateTime:
                                jsonNode.Type = typeof(DateTime);
                                break;
                            case DataSourceSchemaAttributeType.Double:
                                jsonNode.Type = typeof(double);
                                break;
                            // Long maps to long and Decimal to decimal, so large values and
                            // exact decimals are kept.
                            case DataSourceSchemaAttributeType.Long:
                                jsonNode.Type = typeof(long);
                                break;
                            case DataSourceSchemaAttributeType.Decimal:
                                jsonNode.Type = typeof(decimal);
                                break;
                            case DataSourceSchemaAttributeType.Image:
                                jsonNode.Type = typeof(object);
                                break;
                            default:
                                throw new System.InvalidOperationException();
                        }
                        break;
                    case DataSourceSchemaObject o:
                        // For example, an order's single customer becomes an Object node, while
                        // its list of lines becomes an Array node.
                        jsonNode.NodeType = o.IsOneToOne ? JsonNodeType.Object : JsonNodeType.Array;
                        AddAttributes(o.Nodes, jsonNode);
                        break;
                }

                root.AddChildren(jsonNode);
            }
        }

        /// <summary>
        /// The root node is always an Array that is named and selected, with its children built by
        /// AddAttributes.
        /// </summary>
        public JsonSchemaNode CreateSchema(DataSourceSchemaObject root)
        {
            JsonSchemaNode jsonSchemaNode = new JsonSchemaNode
            {
                Name = root.Name,
                NodeType = JsonNodeType.Array,
                Selected = true,
            };

            AddAttributes(root.Nodes, jsonSchemaNode);

            return jsonSchemaNode;
        }
    }
}
