/*
 * Runs a data-store data source's query against a signed-in environment and shows the rows in a
 * grid inside a WPF user control. Execute and configure messages come through the shell's event
 * aggregator, which the control subscribes to only while it is loaded. An execute makes sure the
 * user is signed in through the project prompt, asks for parameter values if the data source
 * declares any, then reads the schema and pages of records into a DataTable exposed as Results.
 * The prompt view model is the shared state that supplies the environment, domain and project for
 * every client built here, and it is signed out and dropped when the view model closes. The
 * control also passes itself to the parameters prompt and implements FetchDataResults, which pages
 * records over the same session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AppRepository.Client.Model;
using Caliburn.Micro;
using Newtonsoft.Json;
using alnevan.reporting.ParameterValues;
using alnevan.galnelio.datasource;
using alnevan.galnelio.datasource.fetch;
using alnevan.galnelio.datasource.schema;
using alnevan.galnelio.datasource.parameter;
using alnevan.galnelio.kpi;
using alnevan.galnelio.kpi.domain;
using alnevan.galnelio.message;
using alnevan.galnelio.reporting.filtering;
using alnevan.galnelio.reporting.parametervalues;
using alnevan.galnelio.service;
using alnevan.galnelio.session;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Designers.EventMessages;
using alnevan.resourcebuilder.kBuilder.Project.App.Report;
using alnevan.resourcebuilder.kBuilder.Shell.Environment;
using alnevan.resourcebuilder.kBuilder.Project.App;

namespace alnevan.resourcebuilder.kBuilder.Designers;

public partial class SqlDesigner : UserControl, Caliburn.Micro.IHandle<ExecuteSqlEventMessage>, Caliburn.Micro.IHandle, Caliburn.Micro.IHandle<ConfigureSqlEventMessage>, IFetchDataResults
{
    /// <summary>
    /// Set to the joined schema error details when the schema request reports errors, and cleared
    /// once a schema comes back without errors.
    /// </summary>
    public static readonly DependencyProperty ErrorTextProperty = DependencyProperty.Register("ErrorText", typeof(string), typeof(SqlDesigner), new PropertyMetadata());
    public static readonly DependencyProperty ResultsProperty = DependencyProperty.Register("Results", typeof(DataTable), typeof(SqlDesigner), new PropertyMetadata());
    /// <summary>
    /// Null until SignIn first builds it, and null again after SignOut. While set, it holds the
    /// environment and the domain, project and app-list choices that every fetch uses.
    /// </summary>
    private ProjectPromptViewModel _projectPromptViewModel;
    private Shell.ShellViewModel _shell;

    public string ErrorText
    {
        get { return (string)GetValue(ErrorTextProperty); }
        set { SetValue(ErrorTextProperty, value); }
    }

    public DataTable Results
    {
        get { return (DataTable)GetValue(ResultsProperty); }
        set { SetValue(ResultsProperty, value); }
    }

    /// <summary>
    /// Context menu entries for the SQL editor. Paste is enabled only while the clipboard service
    /// reports text.
    /// </summary>
    public Core.OwnerObservableCollection<Core.TreeItemMenuViewModel> MenuItems { get; private set; } = new Core.OwnerObservableCollection<Core.TreeItemMenuViewModel>();

    public SqlDesigner()
    {
        MenuItems.Add(new Core.TreeItemMenuViewModel { Label = "Copy", ExecuteAction = EditorCopy });
        MenuItems.Add(new Core.TreeItemMenuViewModel { Label = "Paste", CanExecuteAction = CanEditorPaste, ExecuteAction = EditorPaste });
        InitializeComponent();
        _shell = Caliburn.Micro.IoC.Get<Shell.ShellViewModel>();
        Loaded += SqlDesigner_Loaded;
        Unloaded += SqlDesigner_Unloaded;
        DataContextChanged += SqlDesigner_DataContextChanged;
    }

    /// <summary>
    /// Hooks the view model's Deactivated event so the environment session is ended when that view
    /// model is closed. The cast assumes the DataContext is a Core.ViewModel.
    /// </summary>
    private void SqlDesigner_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        ((Core.ViewModel)DataContext).Deactivated += ViewModelDeactivated;
    }

    private Task ViewModelDeactivated(object sender, Caliburn.Micro.DeactivationEventArgs e)
    {
        // A deactivation that does not close the view model keeps the sign-in. Only a close
        // unhooks the handler and signs out.
        if (e.WasClosed)
        {
            ((Core.ViewModel)DataContext).Deactivated -= ViewModelDeactivated;
            SignOut();
        }
        return Task.CompletedTask;
    }

    private void SqlDesigner_Loaded(object sender, RoutedEventArgs e)
    {
        // Because the control subscribes on Loaded and unsubscribes on Unloaded, only a designer
        // that is on screen handles execute and configure messages.
        _shell.EventAggregator.Subscribe(this);
    }

    private void SqlDesigner_Unloaded(object sender, RoutedEventArgs e)
    {
        _shell.EventAggregator.Unsubscribe(this);
    }

    /// <summary>
    /// Signs out only when an environment exists, but always drops the prompt so that the next
    /// SignIn builds a new one.
    /// </summary>
    private void SignOut()
    {
        if (_projectPromptViewModel?.Environment != null)
        {
            _projectPromptViewModel.Environment.SignOut();
        }
        _projectPromptViewModel = null;
    }

    private void EditorCopy()
    {
        SqlEditor.Copy();
    }

    private bool CanEditorPaste()
    {
        return Caliburn.Micro.IoC.Get<Services.WindowsClipboardService>().ContainsText;
    }

    private void EditorPaste()
    {
        SqlEditor.Paste();
    }

    private void Editor_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
    {
        // Moves the caret to the right-clicked spot so that Copy and Paste from the context menu
        // act there. The position is null when the click falls outside the text, and then the
        // caret stays where it was.
        var position = SqlEditor.GetPositionFromPoint(e.GetPosition(SqlEditor));
        if (position != null)
        {
            SqlEditor.TextArea.Caret.Position = position.Value;
        }
    }

    /// <summary>
    /// Builds the project prompt once, then shows it on every call, and returns whether the user
    /// accepted it. A second call shows the prompt again with the earlier choices still filled in.
    /// </summary>
    public async Task<bool> SignIn()
    {
        if (_projectPromptViewModel == null)
        {
            var environment = new Shell.Environment.Environment();
            var userEnvironments = await _shell.ApplicationService.GetUserEnvironments(null, null, false, false);

            // Populate the environment prompt.
            var resourceViewModel = (Core.IResourceViewModel)DataContext;
            // The user's environment names are listed in alphabetical order. The prompt also
            // offers production environments.
            _projectPromptViewModel = new ProjectPromptViewModel(resourceViewModel.App.RootName, userEnvironments.Select(e => e.Name).OrderBy(s => s))
            {
                IncludeProduction = true
            };
        }

        _shell.ShowInput("Projects", null, null, null, _projectPromptViewModel);
        // Accepted is read as soon as ShowInput returns.
        return _projectPromptViewModel.Accepted;
    }

    /// <summary>
    /// Does nothing unless the prompt's environment is signed in. It first asks for the schema to
    /// get the column names, then requests pages of records until the reported total is reached.
    /// </summary>
    public async Task LoadData(alnevan.galnelio.reporting.parametervalues.DataStoreParameterValueCollection parameterValues)
    {
        if (_projectPromptViewModel.Environment.SignedIn)
        {
            var domainProfile = _projectPromptViewModel.Environment.GetDomainProfileForDomain(_projectPromptViewModel.SelectedDomain.Resource);
            var sessionInstance = new SessionInstance(_projectPromptViewModel.Environment.Session, _projectPromptViewModel.SelectedDomain.Resource, domainProfile);

            // Build the kpiContext for the selected domain and project.
            var clientContext = kpiClientContext.CreateForDomainProject(
                sessionInstance,
                _projectPromptViewModel.SelectedDomain.Resource.Key,
                "",
                domainProfile?.Key.ToString(),
                _projectPromptViewModel.SelectedAppList?.Resource.Key.Id ?? _projectPromptViewModel.SelectedProject.PartitionItem.EntityId);

            var commandClient = new kpiDomainClient(clientContext);

            var resourceViewModel = (Core.IResourceViewModel)DataContext;
            var dataSource = (DataStoreDataSource)resourceViewModel.Resource;
            var dataTable = new DataTable();
            var pageIndex = -1;

            // Serializing and deserializing the designer's data source turns it into the
            // FetchDataSource shape that the service expects, by matching property names.
            var fetchRequest = new FetchRequest { dataSource = JsonConvert.DeserializeObject<FetchDataSource>(JsonConvert.SerializeObject(dataSource)), DataStoreParameterValues = parameterValues };

            FetchResult fetchResult;
            try
            {
                var sr = await commandClient.DataSources().Schema(fetchRequest);
                // On schema errors the grid is hidden and the method returns early, so Results
                // keeps whatever it held before.
                if (sr.HasErrors)
                {
                    ErrorText = string.Join(System.Environment.NewLine, sr.Errors.Select(em => ((MessageBase)em).Detail));
                    dataGrid.Visibility = Visibility.Collapsed;
                    return;
                }
                else
                {
                    ErrorText = null;
                }

                // Use the schema nodes as the result columns.
                if (sr.Root != null)
                {
                    // Columns take the schema node names in order. Rows are added by position from
                    // the attribute values, so the value order must line up with the node order.
                    foreach (var item in sr.Root.Nodes)
                    {
                        dataTable.Columns.Add(item.Name);
                    }
                }

                // Fetch the data.
                if (dataTable.Columns.Count > 0)
                {
                    do
                    {
                        // pageIndex starts at -1, so the first request asks for page 0. No page
                        // size is set here. For example, with 100 records per page and a total of
                        // 250, pages 0, 1 and 2 are requested.
                        fetchRequest.pageIndex = ++pageIndex;
                        fetchResult = await commandClient.DataSources().Fetch(fetchRequest, CancellationToken.None);
                        foreach (var item in fetchResult.records)
                        {
                            dataTable.Rows.Add(item.attributes.Values.ToArray());
                        }
                    }
                    while (dataTable.Rows.Count < fetchResult.totalRecordCount);
                }
            }
            catch (ServiceException)
            {
                // Shows the message and then rethrows, so the grid and Results are not updated and
                // the caller sees the exception.
                _shell.ShowError("The environment failed with a service error. Check Output for details.");
                throw;
            }

            // Results is replaced only after every page has loaded, so the grid never shows a
            // partial table.
            Results = dataTable;
            dataGrid.Visibility = Visibility.Visible;
        }
    }

    /// <summary>
    /// Builds one value view model per declared parameter, picked by parameter type and seeded with
    /// its default. Lookup and entity parameters also get a backing value object that carries the
    /// multi-value flag. Returns an empty sequence when the prompt is not accepted.
    /// </summary>
    private IEnumerable<DataStoreParameterValueViewModel> ShowParameters()
    {
        var resourceViewModel = (ResourceViewModel)DataContext;
        var dataSource = (DataStoreDataSource)resourceViewModel.Resource;

        var parametersPromptViewModel = new ParametersPromptViewModel(resourceViewModel, this);

        foreach (var parameter in dataSource.Parameters())
        {
            DataStoreParameterValueViewModel dataStoreParameterValueViewModel = null;
            switch (parameter)
            {
                case BoolDataStoreParameter p:
                    dataStoreParameterValueViewModel = new BoolDataStoreParameterValueViewModel(parametersPromptViewModel, null) { Value = p.DefaultValue() };
                    break;
                case DateTimeDataStoreParameter p:
                    dataStoreParameterValueViewModel = new DateTimeDataStoreParameterValueViewModel(parametersPromptViewModel, null) { Value = p.DefaultValue() };
                    break;
                case DoubleDataStoreParameter p:
                    dataStoreParameterValueViewModel = new DoubleDataStoreParameterValueViewModel(parametersPromptViewModel, null) { Value = p.DefaultValue() };
                    break;
                case IntegerDataStoreParameter p:
                    dataStoreParameterValueViewModel = new IntegerDataStoreParameterValueViewModel(parametersPromptViewModel, null) { Value = p.DefaultValue() };
                    break;
                case TextDataStoreParameter p:
                    dataStoreParameterValueViewModel = new TextDataStoreParameterValueViewModel(parametersPromptViewModel, null) { Value = p.DefaultValue() };
                    break;
                case LookupDataStoreParameter p:
                    var lookupDataStoreParameterValue = new LookupDataStoreParameterValue();
                    // A lookup that allows multiple values is not one-to-one, so IsOneToOne is
                    // always the inverse of AllowMultiple.
                    lookupDataStoreParameterValue.IsMultiValue(p.AllowMultiple());
                    lookupDataStoreParameterValue.LookupList(p.LookupList());
                    dataStoreParameterValueViewModel = new LookupDataStoreParameterValueViewModel(parametersPromptViewModel, lookupDataStoreParameterValue)
                    {
                        IsOneToOne = !p.AllowMultiple(),
                        Value = p.DefaultValue()
                    };
                    break;
                case EntityDataStoreParameter p:
                    var entityDataStoreParameterValue = new EntityDataStoreParameterValue();
                    entityDataStoreParameterValue.IsMultiValue(p.AllowMultiple());
                    // Entity parameters get no default value, only the entity definition used to
                    // pick entities.
                    dataStoreParameterValueViewModel = new EntityDataStoreParameterValueViewModel(parametersPromptViewModel, entityDataStoreParameterValue)
                    {
                        IsOneToOne = !p.AllowMultiple(),
                        EntityDef = p.EntityDef()
                    };
                    break;
            }
            // Name, label and the null rule are common to every parameter kind, so they are set
            // after the switch. The label goes through GetLocalizedLabel.
            dataStoreParameterValueViewModel.Name = parameter.Name();
            dataStoreParameterValueViewModel.Label = GetLocalizedLabel(resourceViewModel.App, parameter.Label());
            dataStoreParameterValueViewModel.AllowNull = parameter.AllowNull();
            parametersPromptViewModel.ParameterValues.Add(dataStoreParameterValueViewModel);
        }

        _shell.ShowInput("Parameters", null, null, null, parametersPromptViewModel);
        // The caller treats the empty result as a cancel.
        return parametersPromptViewModel.Accepted ? parametersPromptViewModel.ParameterValues : [];
    }

    /// <summary>
    /// Builds the same client as LoadData but does not check SignedIn, so SignIn must already have
    /// set up the prompt. Records from every page are collected into one list.
    /// </summary>
    public async Task<DataSourceFetchResults> FetchDataResults(DataSourceBase dataSource, alnevan.galnelio.reporting.parametervalues.DataStoreParameterValueCollection parameterValues = null, Filter filter = null, string objectScopeId = null, CancellationToken? cancellationToken = default)
    {
        var domainProfile = _projectPromptViewModel.Environment.GetDomainProfileForDomain(_projectPromptViewModel.SelectedDomain.Resource);
        var sessionInstance = new SessionInstance(_projectPromptViewModel.Environment.Session, _projectPromptViewModel.SelectedDomain.Resource, domainProfile);

        // Build the kpiContext for the selected domain and project.
        var clientContext = kpiClientContext.CreateForDomainProject(
            sessionInstance,
            _projectPromptViewModel.SelectedDomain.Resource.Key,
            "",
            domainProfile?.Key.ToString(),
            _projectPromptViewModel.SelectedAppList?.Resource.Key.Id ?? _projectPromptViewModel.SelectedProject.PartitionItem.EntityId);

        var commandClient = new kpiDomainClient(clientContext);

        var dataSourceJson = JsonConvert.SerializeObject(dataSource);
        var dataSourceFetchResults = new DataSourceFetchResults();
        var records = new List<FetchRecord>();
        var pageIndex = -1;

        var fetchRequest = new FetchRequest { filter = filter, dataSource = JsonConvert.DeserializeObject<FetchDataSource>(dataSourceJson), DataStoreParameterValues = parameterValues };

        try
        {
            FetchResult fetchResult;
            do
            {
                fetchRequest.pageIndex = ++pageIndex;
                // A QueryDataSource uses its query's Take as the page size. Any other source
                // fetches one record per request, so a total of 3 costs three requests, for pages
                // 0, 1 and 2.
                fetchRequest.pageSize = dataSource is QueryDataSource queryDataSource ? queryDataSource.Query().Take() : 1;
                // A null token becomes the default token, which never cancels.
                fetchResult = await commandClient.DataSources().Fetch(fetchRequest, cancellationToken ?? default);
                records.AddRange(fetchResult.records);
            }
            while (records.Count < fetchResult.totalRecordCount);
        }
        catch (ServiceException)
        {
            _shell.ShowError("The environment failed with a service error. Check Output for details.");
            throw;
        }

        dataSourceFetchResults.Records = records;
        return dataSourceFetchResults;
    }

    /// <summary>
    /// Strips one pair of enclosing brackets, so "[Title]" becomes "Title". It then looks the key
    /// up in the app's default-culture labels, then in the imported cultures' labels, and falls
    /// back to the stripped name.
    /// </summary>
    private string GetLocalizedLabel(AppViewModel app, string name)
    {
        if (name != null && name.StartsWith("[") && name.EndsWith("]"))
        {
            name = name.Substring(1, name.Length - 2);
        }

        // Look for the label in the App's default culture.
        var labels = _shell.ApplicationService.GetResourcesForApp<KeyValuePair<string, alnevan.galnelio.culture.Label>>(app.Resource, a => a.Cultures?.Cultures.FirstOrDefault(c => c.Code == AppViewModel.DefaultCultureCode)?.Labels).Select(l => l.Resource.Value);
        var label = labels.FirstOrDefault(l => l.Key == name);
        if (label != null)
        {
            return label.Value;
        }

        // Look for a import culture with this label.
        label = _shell.ApplicationService.GetImportedCultureLabels(app.ImportCultures, AppViewModel.DefaultCultureCode).FirstOrDefault(l => l.Key == name);
        // When neither source has the key, the stripped name itself is shown.
        return label?.Value ?? name;
    }

    async Task Caliburn.Micro.IHandle<ExecuteSqlEventMessage>.HandleAsync(ExecuteSqlEventMessage message, CancellationToken cancellationToken)
    {
        // Prompts for sign-in when no prompt exists or its environment is not signed in. If the
        // user declines, nothing runs.
        if (_projectPromptViewModel == null || _projectPromptViewModel.Environment?.SignedIn != true)
        {
            if (!(await SignIn()))
            {
                return;
            }
        }

        alnevan.galnelio.reporting.parametervalues.DataStoreParameterValueCollection dataStoreParameterValues = null;
        var dataStoreDataSource = (DataStoreDataSource)((Core.IResourceViewModel)DataContext).Resource;
        if (dataStoreDataSource.Parameters().Any())
        {
            var parameterValues = ShowParameters();
            // An empty result means the parameter prompt was cancelled. The data source has at
            // least one parameter, so an accepted prompt always returns values.
            if (!parameterValues.Any())
            {
                return;
            }

            dataStoreParameterValues = new alnevan.galnelio.reporting.parametervalues.DataStoreParameterValueCollection("DataStoreParameterValues");
            foreach (var parameterValue in parameterValues)
            {
                dataStoreParameterValues.Add(parameterValue.ParameterValue);
            }
        }

        // The busy indicator covers the whole load. Disposing it in the using block clears the
        // indicator even when LoadData throws.
        using (Caliburn.Micro.IoC.Get<Services.UIService>().SetBusy())
        {
            await LoadData(dataStoreParameterValues);
        }
    }

    async Task Caliburn.Micro.IHandle<ConfigureSqlEventMessage>.HandleAsync(ConfigureSqlEventMessage message, CancellationToken cancellationToken)
    {
        // Configuring only shows the sign-in prompt. Whether the user accepts it is ignored here.
        await SignIn();
    }
}
