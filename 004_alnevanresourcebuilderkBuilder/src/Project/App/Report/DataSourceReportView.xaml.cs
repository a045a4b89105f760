/*
 * Hosts a report designer bound to a view model that stores the report layout as an XML string
 * property, and lets the user regenerate data source schemas and run the report against live data.
 * On first load the layout is parsed from the "Report" property, or a blank landscape Letter
 * report is built, and the result is opened in the designer. Whenever the designer flags changes,
 * the layout is stripped of runtime data and written back to that property. Running the report
 * gathers parameter values, fills each JSON data source with serialized records or with object
 * data loaded under a per-load scope, sets the header parameters and switches to print preview. A
 * static list of loaded views lets the static localize function used by report expressions reach
 * the active view model.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.Report
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using System.Xml.Linq;
    using Caliburn.Micro;
    using DevExpress.Diagram.Core;
    using DevExpress.Diagram.Core.Native;
    using DevExpress.Xpf.Bars;
    using DevExpress.Xpf.Docking.VisualElements;
    using DevExpress.Xpf.Reports.UserDesigner;
    using DevExpress.Xpf.Reports.UserDesigner.Native;
    using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
    using DevExpress.DataAccess.Json;
    using DevExpress.DataAccess.ObjectBinding;
    using DevExpress.Drawing.Printing;
    using DevExpress.Utils;
    using DevExpress.XtraPrinting.Native;
    using DevExpress.XtraReports;
    using DevExpress.XtraReports.Configuration;
    using DevExpress.XtraReports.Expressions;
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.Serialization;
    using DevExpress.XtraReports.UI;
    using alnevan.galnelio.datasource;
    using alnevan.galnelio.datasource.data;
    using alnevan.galnelio.datasource.parameter;
    using alnevan.galnelio.datasource.schema;
    using alnevan.galnelio.entity.data;
    using alnevan.galnelio.property;
    using alnevan.galnelio.reporting;
    using alnevan.galnelio.reporting.parametervalues;
    using alnevan.localization;
    using alnevan.reporting;
    using alnevan.reporting.ParameterValues;
    using alnevan.reporting.devexpress.Generation;
    using alnevan.resourcebuilder.kBuilder.Controls;
    using alnevan.resourcebuilder.kBuilder.Core;
    using alnevan.resourcebuilder.kBuilder.Services;
    using alnevan.resourcebuilder.kBuilder.Shell;
    using Newtonsoft.Json;
    using LocalizationController = alnevan.localization.LocalizationController;

    public partial class DataSourceReportView : UserControl, IVariableProvider
    {
        /// <summary>
        /// Marker placed on the designer parameters that GenerateParameterFieldsAndValues creates;
        /// regeneration deletes only parameters carrying this exact tag, so parameters the user
        /// made survive.
        /// </summary>
        private const string _generatedTag = "kBuilder Generated";
        /// <summary>
        /// Chosen on each run in RunReportButton_ItemClick: true when the view model's data source
        /// is a DataStoreDataSource, so records are loaded as JSON rather than as object data.
        /// </summary>
        private bool _useJsonDataSource = false;
        /// <summary>
        /// Static and shared by every view; the indexer reads labels through it with the default
        /// culture.
        /// </summary>
        private static LocalizationController _localizationController = new LocalizationController();
        /// <summary>
        /// Designer document created only on the first Loaded; later loads reuse it, and the
        /// handlers that touch it assume that first load has happened.
        /// </summary>
        private ReportDesignerDocument? _document;
        /// <summary>
        /// Built on first load with the indexer as its variable lookup, then used to set up or
        /// reset default report parameters and to add the header and footer to cloned reports.
        /// </summary>
        private ReportGenerator? _reportGenerator;
        /// <summary>
        /// Created on every Loaded and disposed on Unloaded; its ScopeId is passed to
        /// LoadDataObjects so object data loaded during a run belongs to this load.
        /// </summary>
        private ExpandoObjectTypeDescriptorScope? _objectScope;

        /// <summary>
        /// Gets the value of the specified variable name. Returns null if the variable is not known.
        /// </summary>
        object? IVariableProvider.this[string name]
        {
            get
            {
                // Find the localized string and return it. The culture is fixed here to match what the
                // ProjectAppEditorViewModel uses for the default culture if the culture code is not
                // specified. This was made to avoid having to provide a dependency to the DataSourceReportView
                // so it would know what project it is in and what the default culture code was.
                var value = _localizationController.Get(name, AppViewModel.DefaultCultureCode);
                // Unknown names come back wrapped in brackets rather than null, e.g.
                // "Label_ReportBy" with no entry yields "[Label_ReportBy]", so the casts with ! in
                // GenerateRunInfo and in the ReportGenerator lambda always get a string.
                return value != null ? value : "["+name+"]";
            }
        }

        /// <summary>
        /// Views currently loaded, across all instances; LocalizeLabel is static and uses this list
        /// to reach a view model, so entries are added on Loaded and removed on Unloaded.
        /// </summary>
        private static List<DataSourceReportView> _loadedReports = new List<DataSourceReportView>();

        /// <summary>
        /// Runs once for the type, before the first view is built, so these global designer and
        /// expression settings apply to every report opened afterwards.
        /// </summary>
        static DataSourceReportView()
        {
            Settings.Default.UserDesignerOptions.DataBindingMode = DataBindingMode.ExpressionsAdvanced; // we wanna hide bindings stuff
            // Makes the localize function available in report expressions; it resolves through
            // LocalizeLabel and so depends on a loaded, active view.
            CustomFunctions.Register(new LocalizeFunction(LocalizeLabel));

            DevExpress.Data.Filtering.CriteriaOperator.RegisterCustomAggregate(new MultipleAggregate());
            // Lets saved layouts that reference these object data source types be deserialized;
            // ScrubReportRuntimeData sets object sources named EntityImage and ImageData to these
            // types.
            DeserializationSettings.RegisterTrustedClass(typeof(DataSourceEntityImage));
            DeserializationSettings.RegisterTrustedClass(typeof(DataSourceImageData));
        }

        /// <summary>
        /// Strips one pair of surrounding brackets, then asks the first loaded view whose view
        /// model is active for the label. For example "[Title]" becomes "Title"; if no view is
        /// active or the lookup returns null, the stripped name is returned, and a null name stays
        /// null.
        /// </summary>
        private static string? LocalizeLabel(string name)
        {
            if (name != null && name.StartsWith("[") && name.EndsWith("]"))
            {
                // We may get names passed in with the [] still on them
                name = name.Substring(1, name.Length - 2);
            }
            return (_loadedReports.FirstOrDefault(r => r.GetViewModel<IDataSourceReportViewModel>().IsActive)?.GetViewModel<IDataSourceReportViewModel>().GetLocalizedLabel(name)) ?? name;
        }

        public DataSourceReportView()
        {
            InitializeComponent();
            // Setup and teardown hang off Loaded and Unloaded, which can fire many times as the
            // view is shown and hidden, so each handler undoes what the other does.
            Loaded += DataSourceReportView_Loaded;
            Unloaded += DataSourceReportView_Unloaded;
        }

        private void DataSourceReportView_Loaded(object sender, RoutedEventArgs e)
        {
            _objectScope = new ExpandoObjectTypeDescriptorScope();
            var viewModel = this.GetViewModel<IDataSourceReportViewModel>();
            viewModel.PropertyChanged += DataSourceReport_PropertyChanged;
            // Hides the first pane of the designer's split layout when one is found.
            var splitPanel = ReportDesigner.FindChild<DockingSplitLayoutPanel>();
            if (splitPanel != null)
            {
                splitPanel.Content1.Visibility = Visibility.Collapsed;
            }
            _loadedReports.Add(this);

            // The report is built only once; on a reload the existing document, with any edits it
            // holds, is kept.
            if (_document == null)
            {
                // The variable callback goes through the indexer, which never returns null for a
                // name.
                _reportGenerator = new ReportGenerator(null, n => (string)((IVariableProvider)this)[n]!, null);
                string? reportXml = viewModel.GetPropertyValue<string>("Report");
                XtraReport? report = null;
                if (reportXml != null)
                {
                    // The stored string is parsed and saved back to a stream because
                    // LoadLayoutFromXml reads from a stream; Position is reset to 0 so loading
                    // starts at the beginning.
                    var root = XElement.Parse(reportXml);
                    using (var report_xml = new MemoryStream())
                    {
                        root.Save(report_xml);
                        report_xml.Position = 0;
                        report = new XtraReport();
                        report.LoadLayoutFromXml(report_xml, false);
                        // The generator's default parameters are reset on the loaded layout, the
                        // same call ScrubReportRuntimeData makes before every save.
                        _reportGenerator.ResetDefaultReportParameters(report, this);
                    }
                }
                else
                {
                    // With no stored layout, a landscape Letter report with zero margins is
                    // created and given the generator's default setup.
                    report = new XtraReport
                             {
                                 PaperKind = DXPaperKind.Letter,
                                 Landscape = true,
                                 Margins = new MarginsF(0, 0, 0, 0).Margins
                             };
                    _reportGenerator.SetupDefaultReport(report, this);
                }

                // This will sync the designer object storage with the viewModel.XtraDataSources
                // and remove any from the storage that are not in the view model
                viewModel.SyncDataSources(null, report);

                _document = ReportDesigner.OpenDocument(report);
            }

            // HasChanges is a dependency property with no CLR event, so a value-changed listener
            // is attached; Unloaded removes it through the same descriptor.
            DependencyPropertyDescriptor
                .FromProperty(ReportDesignerDocument.HasChangesProperty, typeof(ReportDesignerDocument))
                .AddValueChanged(_document, HasChangesChanged);

            // Clones get the default logo and the standard header and footer in OnReportCloned,
            // which leaves the designed layout unchanged.
            _document.ReportCloned += OnReportCloned;
        }

        private void DataSourceReport_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // A change of the view model's data source name regenerates schemas as if the
            // regenerate button were clicked; that handler never reads the null event args.
            if (e.PropertyName == "DataSourceName")
            {
                RegenDataSourceButton_ItemClick(this, null);
            }
        }

        private void OnReportCloned(object? sender, ReportClonedEventArgs e)
        {
            // Expects the report to define a CompanyLogo parameter; a null value, or the
            // "[CompanyLogo]" placeholder that RunReportButton_ItemClick stores when no logo is
            // available, is replaced with the built-in logo encoded as Base64.
            Parameter param = e.Cloned.Parameters["CompanyLogo"];
            if (param.Value == null || (string)param.Value == "[CompanyLogo]")
            {
                param.Value = Convert.ToBase64String(alnevan.reporting.Properties.Resources.alnevan_snowflake_logo);
            }

            _reportGenerator!.AddStandardHeaderFooter(e.Cloned);
        }

        private void DataSourceReportView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Undoes each registration made in Loaded so the view model and document stop calling
            // into an unloaded view, and removes the view from the static list used by
            // LocalizeLabel.
            this.GetViewModel<IDataSourceReportViewModel>().PropertyChanged -= DataSourceReport_PropertyChanged;
            _loadedReports.Remove(this);
            DependencyPropertyDescriptor
                .FromProperty(ReportDesignerDocument.HasChangesProperty, typeof(ReportDesignerDocument))
                .RemoveValueChanged(_document, HasChangesChanged);
            _document!.ReportCloned -= OnReportCloned;
            // The scope is disposed here, and a new one is created on the next Loaded.
            _objectScope?.Dispose();
        }

        /// <summary>
        /// Fires on every HasChanges change, including the reset to false below, which the check
        /// ignores.
        /// </summary>
        private void HasChangesChanged(object? sender, EventArgs e)
        {
            if (_document!.HasChanges)
            {
                // Saving is posted at Background priority so it runs after the current designer
                // work, not inside the property change notification.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    var viewModel = this.GetViewModel<IDataSourceReportViewModel>();
                    using (var report_xml = new MemoryStream())
                    {
                        // Runtime data is removed before serializing so the stored XML holds only
                        // the layout.
                        ScrubReportRuntimeData(_document.Report);
                        _document.Report.SaveLayoutToXml(report_xml);
                        report_xml.Position = 0;
                        var root = XElement.Load(report_xml);
                        // Round-tripping through XElement yields the XML text stored on the view
                        // model; HasChanges is then cleared so the next edit triggers a new save.
                        viewModel.SetPropertyValue("Report", root.ToString());
                    }
                    _document.Diagram.SetHasChanges(false);
                }), DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// Returns each data source on the report to a form that carries no run data: JSON sources
        /// lose their loaded JSON, object sources filled during a run are detached and cleared, and
        /// object sources named EntityImage or ImageData get their types back.
        /// </summary>
        private void ScrubReportRuntimeData(XtraReport report)
        {
            // This function removes runtime stuff that is not needed to save in the xml so that the report xml is workspace agnostic
            var dataSources = DataSourceManager.GetDataSources(report, false);
            foreach (var ds in dataSources)
            {
                if (ds is JsonDataSource jsonDS)
                {
                    jsonDS.JsonSource = null;
                }
                else if (ds is ExpandoObjectSource objectDataSource)
                {
                    // Controls bound to the object source are pointed back at the JSON source with
                    // the same name, or at null if there is none, reversing the swap that
                    // RunReportButton_ItemClick makes.
                    var designatedXtraDataSource = dataSources.FirstOrDefault(ds => ds is JsonDataSource json && json.Name == objectDataSource.Name);
                    foreach (var xtraDataSourceAssignable in DataSourceManager.GetDataSourceAssignablesByDataSource(report, ds, false))
                    {
                        xtraDataSourceAssignable.DataSource = designatedXtraDataSource;
                    }
                    objectDataSource.Clear();
                }
                else if (ds is ObjectDataSource ods)
                {
                    switch (ods.Name)
                    {
                        // If this report was cloned from another report the object source type needs to be set
                        case "EntityImage":
                            ods.DataSource = typeof(DataSourceEntityImage);
                            break;
                        case "ImageData":
                            ods.DataSource = typeof(DataSourceImageData);
                            break;
                    }
                }
            }

            // Object storage entries recorded for ExpandoObjectSource are found by comparing type
            // names as strings; ToArray copies them first so removing them does not disturb the
            // enumeration.
            foreach (var o in report.ObjectStorage.Where(o => (o as ObjectStorageInfo)?.Type == typeof(ExpandoObjectSource).ToString()).ToArray())
            {
                report.ObjectStorage.Remove(o);
            }

            // Because this runs before every save, generator-managed parameters are stored in
            // their default state.
            _reportGenerator!.ResetDefaultReportParameters(report, this);
        }

        /// <summary>
        /// Checks the data source and sign-in, collects parameter and filter values, loads data
        /// into each JSON data source on the report, fills the header parameters and switches the
        /// designer to print preview. Any cancel or failed load returns before the view is
        /// switched.
        /// </summary>
        private async void RunReportButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var dataSourceReport = this.GetViewModel<IDataSourceReportViewModel>();
            var dataSource = dataSourceReport.GetDataSource(null);
            if (dataSource == null)
            {
                IoC.Get<ShellViewModel>().ShowError(
                    "A Data Source is not specified on the report, or the Data Source defined can not be found.");
                return;
            }
            // Signs in only when not already signed in; a failed or cancelled sign-in ends the
            // run.
            if (!dataSourceReport.IsSignedIn && !await dataSourceReport.SignIn())
            {
                return;
            }

            DataStoreParameterValueCollection? parameterValues = null;
            // Reset on every run so the mode follows the current data source.
            _useJsonDataSource = false;
            if (dataSource is DataStoreDataSource)
            {
                // Keep a list of normal json data sources in the report because we don't need any of the dynamic stuff
                // if they are here - we just want the result json to pass to the report directly
                _useJsonDataSource = true;

                // Parameters are gathered across all data sources; conflicting definitions stop
                // the run before the user is asked for values.
                var dataSourceParameters = DataSourceHelper.GetDataSourcesParameters(dataSourceReport.GetAllDataSources(), out bool hadConflicts);
                if (hadConflicts)
                {
                    IoC.Get<ShellViewModel>().ShowError(
                        "Report references data sources with conflicting parameter definitions.");
                    return;
                }
                if (dataSourceParameters.Any())
                {
                    var pVals = dataSourceReport.ShowParameters(dataSourceParameters);
                    // An empty result from the parameter prompt is treated as a cancel.
                    if (!pVals.Any())
                    {
                        return;
                    }
                    parameterValues = new DataStoreParameterValueCollection("DataStoreParameterValues");
                    foreach (var pv in pVals)
                    {
                        parameterValues.Add(pv.ParameterValue);

                        // Each value is also copied into the hidden report parameter with the
                        // DataSource_ prefix, e.g. a value named Region sets DataSource_Region;
                        // values without such a parameter are skipped.
                        GetParameterValue(pv.ParameterValue, (name, value) =>
                        {
                            Parameter? p = _document!.Report.Parameters["DataSource_" + name];
                            if (p != null)
                            {
                                p.Value = value;
                            }
                        });
                    }
                }
            }

            // Receives null when no parameter values were gathered, which includes the object data
            // path.
            if (!dataSourceReport.ShowFilter(parameterValues))
            {
                return;
            }

            // The busy indicator is released when the block ends, including the early return when
            // a JSON load fails.
            using (IoC.Get<UIService>().SetBusy())
            {
                // Only JSON data sources are loaded; other data sources on the report are left as
                // they are.
                var xtraDataSources = DataSourceManager.GetDataSources(_document!.Report, false).Where(ds => ds is JsonDataSource).Select(ds => ds as JsonDataSource).ToList();
                var imagesByEntityId = new Dictionary<long, List<DataSourceImageData>>();

                foreach (var xtraDataSource in xtraDataSources)
                {
                    if (_useJsonDataSource)
                    {
                        // A null result aborts the whole run without switching to preview; sources
                        // already loaded keep their new JSON.
                        var dataSourceResult = await dataSourceReport.LoadData(xtraDataSource!.Name, parameterValues);
                        if (dataSourceResult == null)
                        {
                            return;
                        }
                        // Save off any images by record id
                        foreach (var recordImages in dataSourceResult.ImagesByRecordId)
                        {
                            // Images are merged across sources by record id; a later source with
                            // the same id replaces the earlier list.
                            imagesByEntityId[recordImages.Key] = recordImages.Value;
                        }

                        // Records are serialized to JSON and handed to the data source directly.
                        xtraDataSource.JsonSource = new CustomJsonSource(JsonConvert.SerializeObject(dataSourceResult.Records));
                    }
                    else
                    {
                        // Object data is loaded under this view's scope id; a null result leaves
                        // the controls bound as they were.
                        var dataSourceResult = await dataSourceReport.LoadDataObjects(xtraDataSource!.Name, _objectScope!.ScopeId, parameterValues);
                        if (dataSourceResult != null)
                        {
                            dataSourceResult.Name = xtraDataSource!.Name;
                            // Every control bound to the JSON source is rebound to the loaded
                            // object source; ScrubReportRuntimeData reverses this before saving.
                            foreach (var xtraDataSourceAssignable in DataSourceManager.GetDataSourceAssignablesByDataSource(_document.Report, xtraDataSource, false))
                            {
                                xtraDataSourceAssignable.DataSource = dataSourceResult;
                            }
                        }
                    }
                }

                // Populate any Image controls on the report with images
                await dataSourceReport.HydrateImagesForJsonDataSourcesAsync(_document.Report, imagesByEntityId);

                // Populate the parameters
                var companyLogo = await dataSourceReport.GetCompanyLogo();
                var projectLogo = await dataSourceReport.GetProjectLogo();
                // These parameters are indexed by name with no null check, so the report must
                // define them; the title passes through LocalizeLabel, and a missing company logo
                // is stored as the [CompanyLogo] placeholder that OnReportCloned replaces.
                _document.Report.Parameters["PartitionLabel"].Value = dataSourceReport.Project.Label;
                var reportTitle = this.GetViewModel<IDataSourceReportViewModel>().GetPropertyValue<string>("Title");
                _document.Report.Parameters["ReportTitle"].Value = LocalizeLabel(reportTitle);
                _document.Report.Parameters["RunInfo"].Value = GenerateRunInfo();
                _document.Report.Parameters["CompanyLogo"].Value = companyLogo ?? "[CompanyLogo]";
                _document.Report.Parameters["ProjectLogo"].Value = projectLogo;
            }
            // Reached only when every step above has completed.
            _document.ViewKind = ReportDesignerDocumentViewKind.PrintPreview;
        }

        /// <summary>
        /// Reads the typed value out of a parameter value and passes it, with the parameter name,
        /// to the callback. Entity values give their collection of values, a subtype not listed
        /// throws NotImplementedException, and a null argument does nothing.
        /// </summary>
        private void GetParameterValue(DataStoreParameterValue parameterValue, Action<string, object> parameterValueHandler)
        {
            if (parameterValue != null)
            {
                object value = parameterValue switch
                {
                    BoolDataStoreParameterValue bv => bv.Value(),
                    IntegerDataStoreParameterValue iv => iv.Value(),
                    DoubleDataStoreParameterValue dv => dv.Value(),
                    DateTimeDataStoreParameterValue dtv => dtv.Value(),
                    LookupDataStoreParameterValue lv => lv.Value(),
                    EntityDataStoreParameterValue ev => ev.Values(),
                    TextDataStoreParameterValue tv => tv.Value(),
                    _ => throw new NotImplementedException()
                };

                parameterValueHandler(parameterValue.Name(), value);
            }
        }

        /// <summary>
        /// Builds the run line from the Label_ReportOn format, with {0} filled by the date and long
        /// time in the session's time zone and {1} by that zone's abbreviation. It then appends
        /// Label_ReportBy filled with the contact label when there is one. With no session it
        /// returns an empty string.
        /// </summary>
        private string GenerateRunInfo()
        {
            IVariableProvider variableProvider = this;
            var viewModel = this.GetViewModel<IDataSourceReportViewModel>();
            var session = viewModel.Session;
            if (session == null)
            {
                return string.Empty;
            }
            var contactLabel = session.DomainProfile?.ContactLabel;
            var timeZone = session?.TimeZone!;
            var currentTime = DateHelper.ConvertUtcDateTimeToLocal(timeZone, DateTime.UtcNow);
            // The abbreviation is looked up by the zone's resource key; an unknown key shows up as
            // the bracketed name from the indexer.
            var zoneAbbreviation = (string)variableProvider["TimeZoneAbbreviated_" + timeZone.ResourceKey]!;
            var reportOnDateFormat = (string)variableProvider["Label_ReportOn"]!;
            var reportByFormat = (string)variableProvider["Label_ReportBy"]!;
            var timestamp = $"{DateHelper.FormatDateTime(currentTime, session!, "d MMMM yyyy")} {DateHelper.FormatDateTime(currentTime, session!, DateHelper.DateTimeFormat.LongTime)}";
            // Print report run by message if therer is a contact label available
            var runInfo = string.Format(reportOnDateFormat, timestamp, zoneAbbreviation);
            if (!string.IsNullOrEmpty(contactLabel))
            {
                runInfo += string.Format(reportByFormat, contactLabel);
            }
            return runInfo;
        }

        /// <summary>
        /// Only signs in; the result is not checked.
        /// </summary>
        private async void SetupButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            await this.GetViewModel<IDataSourceReportViewModel>().SignIn();
        }

        /// <summary>
        /// Runs the same data source and sign-in checks as a report run, then regenerates the
        /// schemas.
        /// </summary>
        private async void RegenDataSourceButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var dataSourceReport = this.GetViewModel<IDataSourceReportViewModel>();
            var dataSource = dataSourceReport.GetDataSource(null);
            if (dataSource == null)
            {
                IoC.Get<ShellViewModel>().ShowError(
                    "A Data Source is not specified on the report, or the Data Source defined can not be found.");
                return;
            }
            if (!dataSourceReport.IsSignedIn && !await dataSourceReport.SignIn())
            {
                return;
            }

            await GenerateDataSourceSchema(dataSourceReport);
        }

        /// <summary>
        /// Disables the view and shows the busy indicator while it syncs data sources, rebuilds the
        /// hidden parameters, loads a schema for each data source pair and assigns it through the
        /// document, then refreshes the designer's data sources. The finally block re-enables the
        /// view even when a conflict returns early or a call throws.
        /// </summary>
        private async Task GenerateDataSourceSchema(IDataSourceReportViewModel dataSourceReport)
        {
            IsEnabled = false;
            try
            {
                using (var busy = IoC.Get<UIService>().SetBusy())
                {
                    // Each pair holds the data store source (Item1) and the designer data source
                    // that receives the schema (Item2).
                    var dataSourcePairs= dataSourceReport.SyncDataSources(_document, _document!.Report);
                    var dataSourceParameters = DataSourceHelper.GetDataSourcesParameters(dataSourcePairs.Select(dsp => dsp.Item1), out bool hadConflicts);
                    if (hadConflicts)
                    {
                        IoC.Get<ShellViewModel>().ShowError(
                            "Report references data sources with conflicting parameter definitions.");
                        return;
                    }
                    DataStoreParameterValueCollection? parameterValues = null;
                    if (dataSourceParameters.Any())
                    {
                        // When there are no data source parameters, generated parameters are left
                        // untouched and LoadSchema receives null.
                        parameterValues = GenerateParameterFieldsAndValues(dataSourceParameters);
                    }

                    foreach (var dataSourcePair in dataSourcePairs)
                    {
                        // Schemas are loaded one pair at a time; a null schema leaves that data
                        // source's schema unchanged.
                        var schemaRoot = await dataSourceReport.LoadSchema(parameterValues, dataSourcePair.Item1.Name());
                        if (schemaRoot != null)
                        {
                            // Image attributes are added before the schema is converted, so image
                            // fields appear in the designer's field list.
                            AddImageSchema(schemaRoot);

                            // CreateSchema will populate the .Nodes collection on jsonDataSource
                            _document.MakeChanges(changes =>
                                    changes.SetProperty(dataSourcePair.Item2, ds => ds.Schema, dataSourceReport.CreateSchema(schemaRoot)));
                        }
                    }

                    // save off federation source info
                    dataSourceReport.UpdateFederationDataSource(_document.Report, dataSourcePairs.Select(dsp => dsp.Item2), null);

                    // CreateSchema only populates the nodes for the control passed in, because we only passed one data source
                    // we need to trigger an update once we are all done so all the fields are available
                    _document.ReportModel.UpdateDataSources();
                }
            }
            finally
            {
                IsEnabled = true;
            }
        }

        /// <summary>
        /// Walks the schema tree depth first. Each object linked to the media entity definition
        /// gains an ImageData attribute of image type, and only child schema objects are visited.
        /// </summary>
        private void AddImageSchema(DataSourceSchemaObject schemaObject)
        {
            if (schemaObject.LinkedEntityDef == "alnevan_Core.alnevan_Media")
            {
                schemaObject.Nodes.Add(new DataSourceSchemaAttribute
                {
                    Name = "ImageData",
                    Type = DataSourceSchemaAttributeType.Image
                });
            }
            foreach (DataSourceSchemaObject child in schemaObject.Nodes.OfType<DataSourceSchemaObject>())
            {
                AddImageSchema(child);
            }
        }

        /// <summary>
        /// Removes the designer parameters this view generated earlier, then adds one hidden
        /// parameter per data store parameter, typed by its kind, and returns a value collection
        /// holding a default value object for each. Every add and remove goes through the report
        /// model's change methods so the designer sees it.
        /// </summary>
        private DataStoreParameterValueCollection GenerateParameterFieldsAndValues(IEnumerable<DataStoreParameter> parameters)
        {
            // Remove existing params
            for (int i = _document!.Report.Parameters.Count - 1; i >= 0; i--)
            {
                Parameter p = _document.Report.Parameters[i];
                if (p.Tag as string == _generatedTag)
                {
                    var dxParameterModel = _document.ReportModel.Factory.GetModel(p);
                    _document.ReportModel.MakeChanges(changes =>
                        AddRemoveDiagramItemActions.RemoveItem(changes.Transaction, dxParameterModel)
                    );
                }
            }

            // Add new ones
            var parameterValues = new DataStoreParameterValueCollection("DataStoreParameterValues");
            foreach (var parameter in parameters)
            {
                DataStoreParameterValue? parameterValue = null;

                // Defaults to string, which lookup parameters and any kind not listed keep;
                // unlisted kinds also get no value object.
                Type type = typeof(string);
                bool multiValue = false;
                switch (parameter)
                {
                    case BoolDataStoreParameter bp:
                        type = typeof(bool);
                        parameterValue = new BoolDataStoreParameterValue();
                        break;
                    case DateTimeDataStoreParameter dp:
                        type = typeof(DateTime);
                        parameterValue = new DateTimeDataStoreParameterValue();
                        break;
                    case DoubleDataStoreParameter dp:
                        type = typeof(double);
                        parameterValue = new DoubleDataStoreParameterValue();
                        break;
                    // Entity parameters are stored as long ids and may allow several values; the
                    // value object gets the same multi-value flag and the entity definition.
                    case EntityDataStoreParameter dp:
                        type = typeof(long);
                        multiValue = dp.AllowMultiple();
                        var entityValue = new EntityDataStoreParameterValue();
                        entityValue.EntityDef(dp.EntityDef());
                        entityValue.IsMultiValue(multiValue);
                        parameterValue = entityValue;
                        break;
                    case IntegerDataStoreParameter ip:
                        type = typeof(int);
                        parameterValue = new IntegerDataStoreParameterValue();
                        break;
                    case LookupDataStoreParameter dp:
                        multiValue = dp.AllowMultiple();
                        var lookupValue = new LookupDataStoreParameterValue();
                        lookupValue.IsMultiValue(multiValue);
                        lookupValue.LookupList(dp.LookupList());
                        parameterValue = lookupValue;
                        break;
                    case TextDataStoreParameter tp:
                        type = typeof(string);
                        parameterValue = new TextDataStoreParameterValue();
                        break;
                }

                // For a parameter named Region this yields DataSource_Region with the description
                // RegionDescription, the name RunReportButton_ItemClick uses to copy chosen values
                // back.
                var dxParameter = new Parameter
                {
                    Name = "DataSource_" + parameter.Name(),
                    Description = parameter.Name() + "Description",
                    AllowNull = parameter.AllowNull(),
                    MultiValue = multiValue,
                    Type = type,
                    Tag = _generatedTag,
                    Visible = false
                };

                if (parameterValue != null)
                {
                    parameterValue.Name(parameter.Name());
                    parameterValues.Add(parameterValue);
                    // The default value of the new value object becomes the designer parameter's
                    // value.
                    GetParameterValue(parameterValue, (name, value) => { dxParameter.Value = value; });
                }

                // Add the parameter to the designer
                var dxParameterModel = _document.ReportModel.Factory.GetModel(dxParameter);
                _document.ReportModel.MakeChanges(changes =>
                    AddRemoveDiagramItemActions.AddItem(changes.Transaction, dxParameterModel, _document.ReportModel)
                );
            }

            return parameterValues;
        }
    }
}
