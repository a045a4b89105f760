/*
 * Prompts for report filter values over a data source's schema. On initialize it loads the schema
 * through the injected delegate while the UI shows busy. As the IFilterValuesProvider it fills the
 * choices of one filter value when asked: lookup values come from the app's lookup lists, and
 * entity values come from a ten-row query run through the parent report view model. Filters and
 * SelectedFilter hold the state the view binds to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using Caliburn.Micro;
using alnevan.galnelio;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.reporting.filtering;
using alnevan.galnelio.reporting.parametervalues;
using alnevan.galnelio.datasource;
using alnevan.galnelio.datasource.schema;
using alnevan.galnelio.report;
using alnevan.galnelio.utility;
using alnevan.reporting.Filtering;
using alnevan.reporting.DataSource.Schema;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.Report;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report;

public sealed class FilterPromptViewModel : PromptViewModel, IFilterValuesProvider
{
    /// <summary>
    /// Built once in the constructor from the given filters; there is no setter, so the collection
    /// instance never changes.
    /// </summary>
    public OwnerObservableCollection<FilterViewModel> Filters { get; }

    /// <summary>
    /// Takes the parameter values and a data source name and yields the schema, or null;
    /// OnInitialize passes null as the name.
    /// </summary>
    private readonly Func<DataStoreParameterValueCollection, string, Task<DataSourceSchemaObject?>> _loadSchema;

    private DataStoreParameterValueCollection _parameterValues;

    /// <summary>
    /// Stays null until a load returns a schema.
    /// </summary>
    private DataSourceSchemaObjectViewModel? _schema;

    public DataSourceSchemaObjectViewModel? Schema
    {
        get { return _schema; }
        private set
        {
            // Notifies only when a different instance is assigned, so assigning the same schema
            // again raises no event.
            if (_schema != value)
            {
                _schema = value;
                NotifyOfPropertyChange(nameof(Schema));
            }
        }
    }

    private FilterViewModel _selectedFilter;

    public FilterViewModel SelectedFilter
    {
        get { return _selectedFilter; }
        set 
        { 
            if(_selectedFilter != value)
            {
                _selectedFilter = value; 
                NotifyOfPropertyChange(nameof(SelectedFilter));
            }
        }
    }

    public ViewModel? ParentViewModel { get; init; }

    public FilterPromptViewModel(ViewModel? parent, DataStoreParameterValueCollection parameterValues, IEnumerable<FilterViewModel> filters, Func<DataStoreParameterValueCollection, string, Task<DataSourceSchemaObject?>> loadSchema)
    {
        ParentViewModel = parent;
        _loadSchema = loadSchema;
        _parameterValues = parameterValues;
        Filters = new OwnerObservableCollection<FilterViewModel>(filters);
        // With an empty filter list a new FilterViewModel owned by this prompt is selected, so
        // SelectedFilter is not null from construction on.
        _selectedFilter = Filters.FirstOrDefault() ?? new FilterViewModel(this, null);
    }

    protected override async void OnInitialize()
    {
        // The busy scope is disposed only after the awaited load, so it covers the whole schema
        // fetch.
        using (var busy = IoC.Get<UIService>().SetBusy())
        {
            var schemaObj = await _loadSchema(_parameterValues, null);
            if (schemaObj != null)
            {
                Schema = new DataSourceSchemaObjectViewModel(schemaObj, null);
            }
        }

        // Runs only after the schema load has finished, because it follows the await.
        IsInputVisible = false;
        base.OnInitialize();
    }


    async Task IFilterValuesProvider.RefreshFilterValues(FilterValueViewModel filterValueViewModel, CancellationToken cancellationToken, long[]? entityIds, System.Action? onCompletion)
    {
        var shell = IoC.Get<ShellViewModel>();

        if (filterValueViewModel is LookupFilterValueViewModel lookupFilterValueViewModel)
        {
            // ParentViewModel must be set and have an AppViewModel ancestor. A lookup list matches
            // when the composite of its app's root name and its own name equals LookupList. Values
            // of every matching list are merged, duplicates dropped, sorted with OrderByNatural
            // and appended without clearing Values.
            foreach (var lookupValue in shell.ApplicationService.GetAllResourcesForApp(ParentViewModel!.GetAncestorViewModel<AppViewModel>()!.Resource, app => app.LookupLists)
                    .Where(ll => lookupFilterValueViewModel.LookupList == ObjectNameHelper.CreateCompositeObjectName(shell.ApplicationService.GetAppRootName(ll.App), ll.Resource.Name))
                    .SelectMany(lr => lr.Resource.Values)
                    .Select(lv => lv.Value)
                    .Distinct()
                    .OrderByNatural(s => s))
            {
                lookupFilterValueViewModel.Values.Add(lookupValue);
            }
        }
        else if (filterValueViewModel is EntityFilterValueViewModel entityFilterValueViewModel)
        {
            var filter = entityFilterValueViewModel.SearchText;

            // The parent must be a DataSourceReportViewModel; the cast throws InvalidCastException
            // otherwise.
            var rvm = (DataSourceReportViewModel)ParentViewModel!;
            // Example: search text "ab" matches labels such as "Abbot" or "ABC", because the
            // StartsWith test ignores case.
            var dataCondition = new DataCondition()
                    .IgnoreCasing(true)
                    .Path("ShortLabel")
                    .Value(filter)
                    .ConditionType(DataConditionType.StartsWith);

            // For this entity definition the same condition tests the company label instead of
            // ShortLabel.
            if (entityFilterValueViewModel.EntityDef == "alnevan_PeopleManager.alnevan_Contact")
            {
                dataCondition.Path("ContactCompanyLabel");
            }
            // At most ten rows, sorted by the same path the condition tests, so the shown labels
            // are in order.
            var query = new Query()
                            .Take(10)
                            .EntityDef(entityFilterValueViewModel.EntityDef)
                            .Sort(new Sort().Path(dataCondition.Path()))
                            .Condition(dataCondition);

            // Only these entity definitions get a fixed partition scope; any other keeps the
            // query's own partition.
            switch (entityFilterValueViewModel.EntityDef)
            {
                case "alnevan_PeopleManager.alnevan_Contact":
                case "alnevan_CompanyManager.alnevan_Company":
                case "alnevan_MessageManager.alnevan_MessageParticipant":
                case "alnevan_CompanyManager.alnevan_Office":
                case "TALRITIA_PJMCode.PJMCode":
                    query.Partition(new Partition().Scope(PartitionScope.Read));
                    break;
                case "alnevan_WorkBreakdown.Item":
                    query.Partition(new Partition().Scope(PartitionScope.Private)).Type(QueryType.User);
                    break;
            }

            // A query still scoped to Partition whose entity belongs to another app than the
            // parent's root name is narrowed to Private.
            if (query.Partition().Scope() == PartitionScope.Partition && ParentViewModel.GetThisOrAncestorViewModel<AppViewModel>()!.RootName != ObjectNameHelper.GetAppNameFromRefValue(entityFilterValueViewModel.EntityDef))
            {
                query.Partition(new Partition().Scope(PartitionScope.Private));
            }
            var queryDataSource = new QueryDataSource().Query(query);
            var dfr = await rvm.FetchDataResults(queryDataSource, cancellationToken: cancellationToken);
            // A cancelled search returns before anything is appended, so an outdated search text
            // adds no rows.
            if (cancellationToken.IsCancellationRequested) return;
            foreach (var dataCursor in dfr.Records)
            {
                // Each record must carry a long "Id" and a string under the searched path; the
                // casts throw otherwise.
                entityFilterValueViewModel.EntityValues.Add(new EntityFilterValueViewModel.EntityValueViewModel 
                { 
                    Id = (long)dataCursor.attributes["Id"],
                    Label = (string)dataCursor.attributes[dataCondition.Path()]
                });
            }
        }
        else
        {
            // Any other kind of filter value has no way to get choices here.
            throw new NotSupportedException();
        }
    }
}
