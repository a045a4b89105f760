/*
 * Prompts for the values of data store parameters and, as the IParameterValuesProvider, fills each
 * value's choices when asked. Lookup values come from the first lookup list of the app whose
 * composite name matches. Entity values come from a ten-row query run through the injected
 * IFetchDataResults. The app is taken from an ExternalReportViewModel ancestor when there is one,
 * else from an AppViewModel ancestor. OK is enabled while every parameter value is valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using Caliburn.Micro;
using alnevan.galnelio;
using alnevan.galnelio.datasource;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.report;
using alnevan.galnelio.utility;
using alnevan.reporting.ParameterValues;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.Report;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report;

public sealed class ParametersPromptViewModel : PromptViewModel, IParameterValuesProvider
{
    private IFetchDataResults? _fetchDataResults;
    public OwnerObservableCollection<DataStoreParameterValueViewModel> ParameterValues { get; } = new OwnerObservableCollection<DataStoreParameterValueViewModel>();

    public ViewModel? ParentViewModel { get; init; }

    /// <summary>
    /// All over an empty collection is true, so a prompt with no parameters can be confirmed at
    /// once.
    /// </summary>
    public bool IsOKEnabled
    {
        get
        {
            return ParameterValues.All(pv => pv.IsValid);
        }
    }

    public ParametersPromptViewModel(ViewModel? parent, IFetchDataResults fetchDataResults)
    {
        ParentViewModel = parent;
        _fetchDataResults = fetchDataResults;
    }

    protected override void OnInitialize()
    {
        IsInputVisible = false;
        base.OnInitialize();
    }

    /// <summary>
    /// Raising the change makes the OK button read IsOKEnabled again after any value changes.
    /// </summary>
    void IParameterValuesProvider.OnParameterValueChanged()
    {
        NotifyOfPropertyChange(nameof(IsOKEnabled));
    }

    async Task IParameterValuesProvider.RefreshParameterValues(DataStoreParameterValueViewModel parameterValueViewModel, CancellationToken cancellationToken, long[]? entityIds, System.Action onCompletion)
    {
        var shell = IoC.Get<ShellViewModel>();
        // An external report's own App comes first; otherwise the nearest AppViewModel is used.
        // ParentViewModel must be set.
        var appViewModel = ParentViewModel!.GetThisOrAncestorViewModel<ExternalReportViewModel>()?.App ?? 
                                ParentViewModel!.GetThisOrAncestorViewModel<AppViewModel>();

        if (parameterValueViewModel is LookupDataStoreParameterValueViewModel lovm)
        {
            // Only the first lookup list whose app root name and list name compose to LookupList
            // is used; its values are appended in their stored order, duplicates included, without
            // clearing.
            var resource = shell.ApplicationService.GetAllResourcesForApp(appViewModel!.Resource, app => app.LookupLists)
                                .Where(ll => lovm.LookupList == ObjectNameHelper.CreateCompositeObjectName(shell.ApplicationService.GetAppRootName(ll.App), ll.Resource.Name))
                                .FirstOrDefault();
            if (resource != null)
            {
                foreach (var lookupValue in resource.Resource.Values.Select(llv => llv.Value))
                {
                    lovm.Values.Add(lookupValue);
                }
            }
            // Called whether or not a matching list was found.
            onCompletion?.Invoke();
        }
        else if (parameterValueViewModel is EntityDataStoreParameterValueViewModel entityParameterValueViewModel)
        {
            var filter = entityParameterValueViewModel.SearchText;

            // Example: search text "ab" matches "Abbot" or "ABC", since the StartsWith test
            // ignores case.
            var dataCondition = new DataCondition()
                    .IgnoreCasing(true)
                    .Path("ShortLabel")
                    .Value(filter)
                    .ConditionType(DataConditionType.StartsWith);

            // For this entity definition the condition tests the company label instead of
            // ShortLabel.
            if (entityParameterValueViewModel.EntityDef == "alnevan_PeopleManager.alnevan_Contact")
            {
                dataCondition.Path("ContactCompanyLabel");
            }
            // At most ten rows, sorted by the same path that is searched.
            var query = new Query()
                            .Take(10)
                            .EntityDef(entityParameterValueViewModel.EntityDef)
                            .Sort(new Sort().Path(dataCondition.Path()))
                            .Condition(dataCondition);

            // Given entity ids narrow the query to those entities; null or an empty array leaves
            // the query unrestricted.
            if (entityIds?.Length > 0)
            {
                query.EntityRange(entityIds);
            }

            // Only these entity definitions get a fixed partition scope; any other keeps the
            // query's own partition.
            switch (entityParameterValueViewModel.EntityDef)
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
            // resolved app is narrowed to Private.
            if (query.Partition().Scope() == PartitionScope.Partition && appViewModel!.RootName != ObjectNameHelper.GetAppNameFromRefValue(entityParameterValueViewModel.EntityDef))
            {
                query.Partition(new Partition().Scope(PartitionScope.Private));
            }
            var queryDataSource = new QueryDataSource().Query(query);
            // The provider is the one given to the constructor.
            var dfr = await _fetchDataResults!.FetchDataResults(queryDataSource, cancellationToken: cancellationToken);
            // A cancelled search returns before adding rows and before onCompletion, so the
            // callback runs only for a finished search.
            if (cancellationToken.IsCancellationRequested) return;
            foreach (var dataCursor in dfr.Records)
            {
                // Each record must carry a long "Id" and a string under the searched path; the
                // casts throw otherwise.
                entityParameterValueViewModel.EntityValues.Add(new EntityDataStoreParameterValueViewModel.EntityValueViewModel 
                { 
                    Id = (long)dataCursor.attributes["Id"],
                    Label = (string)dataCursor.attributes[dataCondition.Path()]
                });
            }
            onCompletion?.Invoke();
        }
        else
        {
            // Any other kind of parameter value has no way to get choices here.
            throw new NotSupportedException();
        }
    }
}
