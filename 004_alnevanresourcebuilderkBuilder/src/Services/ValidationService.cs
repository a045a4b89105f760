/*
 * Checks the apps of the open project for configuration errors and warnings and shows the results
 * in the shared error list. Validation starts from explicit calls and from view-model change
 * messages, and runs on one background task per app. A newer request for the same app cancels and
 * awaits the running one before starting its own. The background task removes the app's old
 * entries, collects findings from the task, hub and snapshot checks into a local list, and adds
 * that list on the UI thread unless it was cancelled. Unload messages remove an app's entries, and
 * the query methods read the list to report whether errors or warnings remain.
 */
using System.Threading.Tasks;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using System;
using System.ComponentModel.Composition;
using Caliburn.Micro;
using Gemini.Modules.ErrorList;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Project;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Services.Error;
using alnevan.galnelio.app.snapshot;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef;
using alnevan.galnelio.feature;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Log;
using alnevan.galnelio.common;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.TaskDef;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity;
using alnevan.galnelio.configuration;
using alnevan.galnelio.app;
using alnevan.galnelio.ui;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Start;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.PortableView;

namespace alnevan.resourcebuilder.kBuilder.Services
{
    /// <summary>
    /// A service for validating the apps and projects
    /// </summary>
    [Export]
    public sealed class ValidationService : 
        IHandle<ViewModelChangedEventMessage>, 
        IHandle<AppLoadEventMessage>
    {
        #region Fields

        /// <summary>
        /// Shared error list that receives every finding; the Has* queries and ClearValidations
        /// read and change its Items.
        /// </summary>
        [Import(typeof(IErrorList))] private IErrorList _errorList;
        /// <summary>
        /// Resolves app root names, entity definitions and resources that come from the apps an app
        /// builds on.
        /// </summary>
        [Import] private ApplicationService _applicationService;
        /// <summary>
        /// Filled on first use by the ProjectExplorer property, not by composition.
        /// </summary>
        private IProjectExplorer _projectExplorer;

        /// <summary>
        /// Holds the validation task currently tracked for each app, with the source that cancels
        /// it; an app has at most one entry at a time.
        /// </summary>
        private Dictionary<AppViewModel, (Task, CancellationTokenSource)> _tasks = new();

        #endregion

        #region Properties

        /// <summary>
        /// Resolves the project explorer from the IoC container on first access and reuses that
        /// instance afterwards.
        /// </summary>
        private IProjectExplorer ProjectExplorer
        {
            get
            {
                if (this._projectExplorer == null)
                {
                    this._projectExplorer = IoC.Get<IProjectExplorer>();
                }
                return _projectExplorer;
            }
        }

        #endregion 

        #region Constructors

        /// <summary>
        /// Subscribing registers this instance with the event aggregator, so the two IHandle
        /// implementations below receive change and load messages.
        /// </summary>
        [ImportingConstructor]
        public ValidationService(IEventAggregator eventAggregator)
        {
            eventAggregator.Subscribe(this);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Counts only ValidationError entries of type Error, so other items in the list and
        /// warnings do not make this true.
        /// </summary>
        public bool HasErrors()
        {
            return _errorList.Items.OfType<ValidationError>().Where(e => e.ItemType == ErrorListItemType.Error).Any();
        }

        /// <summary>
        /// Same as HasErrors but limited to entries whose App is the given app view model.
        /// </summary>
        public bool HasAppErrors(AppViewModel app)
        {
            return _errorList.Items.OfType<ValidationError>().Where(e => e.ItemType == ErrorListItemType.Error && e.App == app).Any();
        }

        /// <summary>
        /// True when at least one ValidationError entry is either an Error or a Warning.
        /// </summary>
        public bool HasWarningsOrErrors()
        {
            return _errorList.Items.OfType<ValidationError>().Where(e => e.ItemType == ErrorListItemType.Error || e.ItemType == ErrorListItemType.Warning).Any();
        }

        /// <summary>
        /// Combines the Error-or-Warning test with the per-app filter of HasAppErrors.
        /// </summary>
        public bool HasAppWarningsOrErrors(AppViewModel app)
        {
            return _errorList.Items.OfType<ValidationError>().Where(e => (e.ItemType == ErrorListItemType.Error || e.ItemType == ErrorListItemType.Warning) && e.App == app).Any();
        }

        /// <summary>
        /// Resets the global error numbering to 0, then starts validation for each app.
        /// ValidateApplication is async void, so this loop returns without waiting for any of the
        /// validations to finish.
        /// </summary>
        public void ValidateProject(ProjectViewModel project)
        {
            ValidationError.ResetGlobalNumber(0);
            foreach (AppViewModel app in project.Apps.OfType<AppViewModel>())
            {
                ValidateApplication(app);
            }
        }

        /// <summary>
        /// Keeps one validation per app. If call A is running task T1 and call B arrives, B cancels
        /// T1, awaits it, removes its entry and starts T2. A call C that arrives while B is still
        /// waiting sees T1 already cancelled and returns at once, leaving B's fresh run to cover
        /// the latest state.
        /// </summary>
        public async void ValidateApplication(AppViewModel app)
        {
            if (_tasks.TryGetValue(app, out var task))
            {
                // A cancel request on the tracked source means another call is already replacing
                // this task, so a second replacement is not started.
                if (task.Item2.IsCancellationRequested)
                {
                    return;
                }

                task.Item2.Cancel();

                // Waiting for the old task to end before starting a new one keeps two tasks for
                // the same app from adding entries to the list at the same time.
                await task.Item1;
                _tasks.Remove(app);
            }

            // Each run gets its own source, so cancelling one run never affects the run that
            // replaces it.
            CancellationTokenSource token = new CancellationTokenSource();

            var newTask = Task.Factory.StartNew(() =>
            {
                // This return sits outside the try, so the finally block does not run and nothing
                // is cleared or added for an app that is not yet initialized.
                if (token.IsCancellationRequested || !app.IsViewModelInitialized)
                {
                    return;
                }

                // Old entries for the app are removed before checking starts, so the entries added
                // in finally replace them instead of piling up next to them.
                ClearValidations(app.Name);
                // A run cancelled after clearing adds nothing; the run that replaced it fills the
                // list again.
                if (token.IsCancellationRequested)
                {
                    return;
                }

                var errorList = new List<ValidationError>();

                try
                {
                    // An Extends value must match the name of one of the app's References; an
                    // empty Extends skips this check.
                    if (!string.IsNullOrEmpty(app.Extends) && !app.References.Any(r => r.Name == app.Extends))
                    {
                        errorList.Add(new ValidationError(app, ErrorListItemType.Error, $"{app.Name}: Extends '{app.Extends}' is not referenced.", nameof(app.Extends)));
                    }

                    // ValidateTasks and ValidateHub return false only after seeing a cancel
                    // request. In that case finally adds nothing, because the token is cancelled.
                    if (!ValidateTasks(app, errorList, token.Token))
                    {
                        return;
                    }

                    if (!ValidateHub(app, errorList, token.Token))
                    {
                        return;
                    }

                    // The snapshot check runs last, and its result is not needed because finally
                    // decides on its own whether to add the results.
                    ValidateSnapshot(app, errorList, token.Token);
                }
                catch
                {
                    // An exception stops further checks. The finally block still adds whatever
                    // findings were collected before it, unless the run was cancelled.
                    return;
                }
                finally
                {
                    // Only a run that was not cancelled adds its findings, so a replaced run never
                    // adds stale entries after the new run has cleared the list.
                    if (!token.IsCancellationRequested)
                    {
                        // Computed on the worker thread before marshalling, so the UI delegate
                        // only adds the list and selects the error list.
                        bool hasErrors = errorList.Any(e => e.ItemType == ErrorListItemType.Error);
                        Execute.OnUIThread(() =>
                        {
                            _errorList.Items.AddRange(errorList);

                            // The error list is only brought forward when there is at least one
                            // Error; warnings alone are added without selecting it.
                            if (hasErrors)
                            {
                                _errorList.IsSelected = true;
                            }
                        });
                    }
                }
            });

            // The task is registered after it has started; later calls for this app find it here
            // and cancel it.
            _tasks.Add(app, (newTask, token));
            await newTask;

            // A newer call may have replaced this entry while this call was waiting. The entry is
            // removed only if it still holds this call's task, so the newer entry stays in place.
            if (_tasks.TryGetValue(app, out task) && task.Item1 == newTask)
            {
                _tasks.Remove(app);
            }
        }

        /// <summary>
        /// Matches entries by App.Name rather than by view model, so the unload handler can clear
        /// an app by name alone.
        /// </summary>
        public void ClearValidations(string appName)
        {
            Execute.OnUIThread(() =>
            {
                // ToArray makes the list of matches complete before RemoveRange changes the
                // collection being filtered.
                _errorList.Items.RemoveRange(_errorList.Items.OfType<ValidationError>().Where(e => e.App.Name == appName).ToArray());

                // fix up numbering
                int number = 0;
                // Renumbers every remaining item, not only validation errors. For example, with 5
                // items of which 2 belong to the app, the remaining 3 get numbers 1, 2 and 3, and
                // ResetGlobalNumber receives 3.
                for (; number < _errorList.Items.Count; number++)
                {
                    _errorList.Items[number].Number = number + 1;
                }
                ValidationError.ResetGlobalNumber(number);
            });
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Runs only when the snapshot resource exists and Enabled() returns true. An entity that
        /// names an EntityDef must also give a Subdirectory, while entities without an EntityDef
        /// are not checked.
        /// </summary>
        private bool ValidateSnapshot(AppViewModel app, List<ValidationError> errorList, CancellationToken token)
        {
            if (app.Snapshot?.Resource?.Enabled() == true)
            {
                foreach (var entity in app.Snapshot.Resource)
                {
                    // Returning false here only stops the loop; ValidateApplication does not read
                    // this result.
                    if (token.IsCancellationRequested)
                    {
                        return false;
                    }

                    if (!string.IsNullOrEmpty(entity.EntityDef()) && string.IsNullOrEmpty(entity.Subdirectory()))
                    {
                        errorList.Add(new ValidationError(app, ErrorListItemType.Error, $"{app.Name} Snapshot Entity '{entity.EntityDef()}': must designate a Subdirectory expression for entity contents.", "Subdirectory"));
                    }
                }
            }
            return true;
        }
        #region Tasks

        /// <summary>
        /// Looks at every CreateTaskSettings node at any depth under each workflow definition and
        /// reports the ones with an empty name. Returns false only when cancelled, which tells the
        /// caller to stop before the hub checks.
        /// </summary>
        private bool ValidateTasks(AppViewModel app, List<ValidationError> errorList, CancellationToken token)
        {
            foreach (WorkflowDefViewModel workflow in app.WorkflowDefs)
            {
                if (token.IsCancellationRequested)
                {
                    return false;
                }

                // GetDescendants reaches settings nested at any depth, not only direct children of
                // the workflow.
                foreach (CreateTaskSettingsViewModel createTaskSettings in workflow.GetDescendants<CreateTaskSettingsViewModel>())
                {
                    if (token.IsCancellationRequested)
                    {
                        return false;
                    }

                    if (string.IsNullOrEmpty(createTaskSettings.Name))
                    {
                        errorList.Add(new ValidationError(app, createTaskSettings, ErrorListItemType.Error, $"{app.Name} Workflow Definition '{workflow.Name}': Create Task Settings is not named.", nameof(createTaskSettings.Name)));
                    }
                }
            }
            return true;
        }

        #endregion

        #region Hub

        /// <summary>
        /// Runs the hub rules for one app and returns false only on cancellation. An app with no
        /// hub definitions, counting those from its base apps, only gets the feature check.
        /// Otherwise every hub definition that is not disabled goes through the name, entity,
        /// configuration, directive, portable view, query, view, log, permission, start and step
        /// rules in turn.
        /// </summary>
        private bool ValidateHub(AppViewModel app, List<ValidationError> errorList, CancellationToken token)
        {
            // GetResources with true includes hub definitions from base apps, so an app that only
            // inherits its hubs is not treated as having none.
            if (!GetResources(app.Resource, a => a.HubDefs, true).Any())
            {
                if (token.IsCancellationRequested)
                {
                    return false;
                }

                // A Hub feature, from the app or any of its base apps, with no hub definition
                // anywhere is an error; with neither a feature nor a definition, nothing is
                // reported.
                if (GetResources(app.Resource, a => a.Features, true).Any(o => o.Resource is Hub))
                {
                    errorList.Add(new ValidationError(app, app.HubDefs, ErrorListItemType.Error, $"{app.Name}: Hub feature is present without any Hub Definitions defined."));
                }

                return true;
            }

            if (token.IsCancellationRequested)
            {
                return false;
            }

            // Takes the first Hub feature declared on the app itself. A suppressed feature is not
            // required to point at a definition.
            var hubFeature = app.Features.OfType<IResourceViewModel<Hub>>().FirstOrDefault();
            if (hubFeature != null && hubFeature.Resource.Suppress() != true)
            {
                if (token.IsCancellationRequested)
                {
                    return false;
                }

                // The feature's Def must equal the name of some hub definition, whether the app
                // declares it or inherits it.
                if (!GetResources(app.Resource, a => a.HubDefs, true).Where(h => h.Resource.Name() == hubFeature.Resource.Def()).Any())
                {
                    errorList.Add(new ValidationError(app, (TreeItemViewModel)hubFeature, ErrorListItemType.Error, $"{app.Name}: Hub feature references an undefined Hub Definition '{hubFeature.Resource.Def()}'.", "Def"));
                }
            }

            if (token.IsCancellationRequested)
            {
                return false;
            }

            // The root name is computed once per run and compared against each hub's import/export
            // reference further down.
            var rootName = _applicationService.GetAppRootName(app.Resource);
            foreach (HubDefViewModel hubDef in app.HubDefs)
            {
                if (token.IsCancellationRequested)
                {
                    return false;
                }

                // Disabled hub definitions are skipped completely, so none of the rules below
                // apply to them.
                if (hubDef.Disabled)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(hubDef.Name))
                {
                    errorList.Add(new ValidationError(app, hubDef, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}': Name is empty.", nameof(hubDef.Name)));
                }

                if (string.IsNullOrEmpty(hubDef.EntityDef))
                {
                    errorList.Add(new ValidationError(app, hubDef, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}': Entity Definition is empty.", nameof(hubDef.EntityDef)));
                }

                // Counts over all of the app's own hub definitions, disabled ones included; the
                // current one always counts once, so more than 1 means another definition has the
                // same name.
                if (app.HubDefs.Count(h => h.Resource.Name() == hubDef.Name) > 1)
                {
                    errorList.Add(new ValidationError(app, hubDef, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}': Multiple Hub Definitions have the same name '{hubDef.Name}'.", nameof(hubDef.Name)));
                }

                if (token.IsCancellationRequested)
                {
                    return false;
                }

                // Stays null when EntityDef is empty; that case was already reported above.
                ApplicationService.AppResource<EntityDef> entityDefResource = null;
                if (!string.IsNullOrEmpty(hubDef.EntityDef))
                {
                    string referencedAppName = ObjectNameHelper.GetAppNameFromRefValue(hubDef.EntityDef);
                    // A reference with no app part is resolved against the current app's root
                    // name.
                    if (string.IsNullOrEmpty(referencedAppName))
                    {
                        referencedAppName = app.RootName;
                    }

                    var entityDefName = ObjectNameHelper.GetObjectNameFromCompositeName(hubDef.EntityDef);
                    // Searches entity definitions of the app and its base apps for a matching root
                    // app name and object name; when several match, LastOrDefault keeps the last
                    // one in the order they are listed.
                    entityDefResource = GetResources(app.Resource, a => a.EntityDefs, true).Where(o => _applicationService.GetAppRootName(o.App) == referencedAppName && o.Resource.Name == entityDefName).LastOrDefault();

                    if (token.IsCancellationRequested)
                    {
                        return false;
                    }

                    if (entityDefResource == null)
                    {
                        errorList.Add(new ValidationError(app, hubDef, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}': Entity Definition reference '{hubDef.EntityDef}' is invalid.", nameof(hubDef.EntityDef)));
                    }
                    else if (entityDefResource.Resource.IsSearchable != BooleanType.True)
                    {
                        // Searchability only matters when some log shows search. A ShowSearch with
                        // no value counts as shown, so such a log also triggers the warning.
                        if (hubDef.Logs.Any(l => !l.ShowSearch.HasValue || l.ShowSearch.Value))
                        {
                            errorList.Add(new ValidationError(app, hubDef, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}': Entity Definition reference '{hubDef.EntityDef}' is not marked as Is Searchable.", nameof(hubDef.EntityDef)));
                        }
                    }
                }

                if (token.IsCancellationRequested)
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(hubDef.ImportExportConfiguration))
                {
                    var referencedAppName = ObjectNameHelper.GetAppNameFromRefValue(hubDef.ImportExportConfiguration);
                    var configurationName = ObjectNameHelper.GetObjectNameFromRefValue(hubDef.ImportExportConfiguration);
                    // A reference to another app's configuration only gives a warning, and the
                    // existence check below is skipped for it.
                    if (referencedAppName != rootName)
                    {
                        errorList.Add(new ValidationError(app, hubDef, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}': Import Export Configuration '{hubDef.ImportExportConfiguration}' does not reference the current application.", nameof(hubDef.ImportExportConfiguration)));
                    }
                    else if (!GetResources(app.Resource, a => a.AppConfigurations, true).Any(ac => ac.Resource.ExportImportConfiguration?.DocumentSheets?.Any(ds => ds.Name == configurationName) == true) && string.IsNullOrEmpty(app.Extends))
                    {
                        errorList.Add(new ValidationError(app, hubDef, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}': Import Export Configuration '{hubDef.ImportExportConfiguration}' does not reference a valid export configuration.", nameof(hubDef.ImportExportConfiguration)));
                    }
                }

                if (token.IsCancellationRequested)
                {
                    return false;
                }

                // Covers update directives under the OnDirectives node; other directive kinds pass
                // the type test without being checked.
                foreach (var updateDirective in hubDef.OnDirectives.GetDescendants<DirectiveViewModel>())
                {
                    if (updateDirective is IResourceViewModel<UpdateDirective> updateDirectiveViewModel && string.IsNullOrEmpty(updateDirectiveViewModel.Resource.EntityDef()))
                    {
                        errorList.Add(new ValidationError(app, (TreeItemViewModel)updateDirectiveViewModel, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}': Update Directive has an empty Entity Definition.", "EntityDef"));
                    }
                }

                if (token.IsCancellationRequested)
                {
                    return false;
                }

                // Set by the loop below and read afterwards to decide whether Send or View usage
                // is missing.
                bool hasSendUsage = false;
                bool hasViewUsage = false;
                foreach (var portableView in hubDef.PortableViews)
                {
                    if (token.IsCancellationRequested)
                    {
                        return false;
                    }

                    if (!string.IsNullOrEmpty(portableView.Usage))
                    {
                        // Usage values are split on commas and compared exactly, so "Send,View"
                        // sets both flags while "Send, View" sets only Send, because the second
                        // token is " View".
                        var usages = portableView.Usage.Split(',');
                        if (usages.Contains("Send"))
                        {
                            hasSendUsage = true;
                            // A portable view for one usage only needs to match the hub's entity
                            // when it names an entity at all; an empty EntityDef gets the separate
                            // warning below.
                            if (!string.IsNullOrEmpty(portableView.EntityDef) && portableView.EntityDef != hubDef.EntityDef)
                            {
                                errorList.Add(new ValidationError(app, portableView, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}' Portable View: '{portableView.Name}' is listed as a Send portable view but does not match the Hub Definition's Entity Definition '{hubDef.EntityDef}' != '{portableView.EntityDef}'.", nameof(PortableViewViewModel.EntityDef)));
                            }
                        }

                        if (usages.Contains("View"))
                        {
                            hasViewUsage = true;
                            if (!string.IsNullOrEmpty(portableView.EntityDef) && portableView.EntityDef != hubDef.EntityDef)
                            {
                                errorList.Add(new ValidationError(app, portableView, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}' Portable View: '{portableView.Name}' is listed as a View portable view but does not match the Hub Definition's Entity Definition '{hubDef.EntityDef}' != '{portableView.EntityDef}'.", nameof(PortableViewViewModel.EntityDef)));
                            }
                        }
                    }

                    // Checked for every portable view, whether or not it has a Usage.
                    if (string.IsNullOrEmpty(portableView.EntityDef))
                    {
                        errorList.Add(new ValidationError(app, portableView, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}' Portable View: '{portableView.Name}' does not specify the Entity Definition it is related to.", nameof(PortableViewViewModel.EntityDef)));
                    }
                }

                // StepIsEnabled decides whether Send or View can happen at all; only then are
                // missing portable views reported.
                var sendStepEnabled = StepIsEnabled(hubDef, hd => hd.SendPermission, s => s.Send);
                var viewStepEnabled = StepIsEnabled(hubDef, hd => hd.ViewPermission, s => s.View);
                // With no portable views at all, one general warning is given in place of the two
                // specific ones; the usage warnings are only checked when views exist.
                if (!hubDef.PortableViews.Any() && (sendStepEnabled || viewStepEnabled))
                {
                    errorList.Add(new ValidationError(app, hubDef.PortableViews, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}': Hub Definition does not contain any portable views."));
                }
                else
                {
                    if (!hasSendUsage && sendStepEnabled)
                    {
                        errorList.Add(new ValidationError(app, hubDef.PortableViews, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}': Hub Definition does not have any portable views with a Send Usage."));
                    }

                    if (!hasViewUsage && viewStepEnabled)
                    {
                        errorList.Add(new ValidationError(app, hubDef.PortableViews, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}': Hub Definition does not have any portable views with a View Usage."));
                    }
                }

                if (token.IsCancellationRequested)
                {
                    return false;
                }

                foreach (var query in hubDef.Queries)
                {
                    if (token.IsCancellationRequested)
                    {
                        return false;
                    }

                    // Every query that shares a name is reported, so two queries both named X give
                    // two errors, one on each.
                    if (hubDef.Queries.Count(q => q.Name == query.Name) > 1)
                    {
                        errorList.Add(new ValidationError(app, (TreeItemViewModel)query, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}' Query '{query.Name}': Multiple queries have the same name '{query.Name}'.", nameof(query.Name)));
                    }
                }

                // Only direct View Definition children are checked; the step views and task
                // definitions below match their ViewDef against the same set.
                foreach (var viewDef in hubDef.ViewDefs.GetChildren<ViewDefViewModel>())
                {
                    if (token.IsCancellationRequested)
                    {
                        return false;
                    }

                    if (string.IsNullOrEmpty(viewDef.Name))
                    {
                        errorList.Add(new ValidationError(app, viewDef, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}' View Definition: Name is empty.", nameof(viewDef.Name)));
                    }

                    foreach (var visual in viewDef.GetDescendants<IVisualViewModel>())
                    {
                        if (token.IsCancellationRequested)
                        {
                            return false;
                        }

                        // Visuals without a label resource give null here, which skips the label
                        // checks but not the data tag check below.
                        string label = (visual as IResourceViewModel<ILabeled>)?.Resource.Label();
                        if (!string.IsNullOrEmpty(label))
                        {
                            // "[]" both starts and ends with a bracket, so it gets this error but
                            // never the culturalized warning below; "Title" only gets that warning
                            // and "[Title]" passes.
                            if (label == "[]")
                            {
                                errorList.Add(new ValidationError(app, (TreeItemViewModel)visual, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}' View Definition '{viewDef.Name}' Visual '{visual.Name}': Invalid label value of '[]'.", "Label"));
                            }

                            if (!label.StartsWith("[") || !label.EndsWith("]"))
                            {
                                errorList.Add(new ValidationError(app, (TreeItemViewModel)visual, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}' View Definition '{viewDef.Name}' Visual '{visual.Name}': Label '{label}' is not culturalized.", "Label"));
                            }
                        }

                        char[] invalidChars = { '[', ']' };
                        // A null DataTag makes the lifted comparison false, so visuals without a
                        // data tag pass this check.
                        if (visual.Resource.DataTag()?.IndexOfAny(invalidChars) >= 0)
                        {
                            errorList.Add(new ValidationError(app, (TreeItemViewModel)visual, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}' View Definition '{viewDef.Name}' Visual '{visual.Name}': Invalid Data Tag which contains one of {string.Join(",", invalidChars)}.", "DataTag"));
                        }

                        if (visual is IResourceViewModel<Section> section && !string.IsNullOrEmpty(section.Resource.Label()) && string.IsNullOrEmpty(section.Resource.LabelUpper()))
                        {
                            errorList.Add(new ValidationError(app, (TreeItemViewModel)visual, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}' View Definition '{viewDef.Name}' Visual '{visual.Name}': Section has a Label '{section.Resource.Label()}' without a Label Upper.", "LabelUpper"));
                        }

                        if (visual is IResourceViewModel<TagBox> tagBox)
                        {
                            if (string.IsNullOrEmpty(tagBox.Resource.Query()))
                            {
                                errorList.Add(new ValidationError(app, (TreeItemViewModel)visual, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}' View Definition '{viewDef.Name}' Visual '{visual.Name}': Tag Box does not have a query.", "Query"));
                            }
                            else if (!hubDef.QueryList.Any(q => q == tagBox.Resource.Query()))
                            {
                                errorList.Add(new ValidationError(app, (TreeItemViewModel)visual, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}' View Definition '{viewDef.Name}' Visual '{visual.Name}': Tag Box refers to a non-existent query '{tagBox.Resource.Query()}'.", "Query"));
                            }
                        }
                    }
                }

                // The field checks and all eleven permission checks run only when the hub has a
                // log definition.
                if (hubDef.LogDef != null)
                {
                    foreach (var fieldDef in hubDef.LogDef.FieldDefs)
                    {
                        if (token.IsCancellationRequested)
                        {
                            return false;
                        }

                        if (!string.IsNullOrEmpty(fieldDef.Resource.DataTag()))
                        {
                            // The tag is looked up by name among the data tags of the app and its
                            // base apps.
                            if (!GetResources(app.Resource, a => a.DataTags, true).Any(d => d.Resource.Name == fieldDef.Resource.DataTag()))
                            {
                                errorList.Add(new ValidationError(app, (TreeItemViewModel)fieldDef, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}' Field Definition '{fieldDef.Name}': Specified Data Tag '{fieldDef.Resource.DataTag()}' does not exist.", "DataTag"));
                            }
                        }

                        string label = fieldDef.Resource.Label();
                        if (!string.IsNullOrEmpty(label))
                        {
                            if (label == "[]")
                            {
                                errorList.Add(new ValidationError(app, (TreeItemViewModel)fieldDef, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}' Field Definition '{fieldDef.Name}': Label has an invalid value of '[]'.", "Label"));
                            }

                            if (!label.StartsWith("[") || !label.EndsWith("]"))
                            {
                                errorList.Add(new ValidationError(app, (TreeItemViewModel)fieldDef, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}' Field Definition '{fieldDef.Name}': Label '{label}' is not culturalized.", "Label"));
                            }
                        }
                        else if (string.IsNullOrEmpty(fieldDef.Resource.DataTag()) && fieldDef.Resource.IsResizable() != false && fieldDef.Resource.IsSortable() != false)
                        {
                            errorList.Add(new ValidationError(app, (TreeItemViewModel)fieldDef, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}' Field Definition '{fieldDef.Name}': Has neither a Label or a Data Tag."));
                        }
                    }

                    // Each call adds at most one warning: a missing permission is reported on the
                    // hub, and an empty one is reported on the permission itself.
                    ValidatePermission(app, errorList, hubDef, hubDef.SharePermission, "Share Permission", nameof(hubDef.SharePermission));
                    ValidatePermission(app, errorList, hubDef, hubDef.SendPermission, "Send Permission", nameof(hubDef.SendPermission));
                    ValidatePermission(app, errorList, hubDef, hubDef.EditPermission, "Edit Permission", nameof(hubDef.EditPermission));
                    ValidatePermission(app, errorList, hubDef, hubDef.ViewPermission, "View Permission", nameof(hubDef.ViewPermission));
                    ValidatePermission(app, errorList, hubDef, hubDef.ProcessPermission, "Process Permission", nameof(hubDef.ProcessPermission));
                    ValidatePermission(app, errorList, hubDef, hubDef.DeletePermission, "Delete Permission", nameof(hubDef.DeletePermission));
                    ValidatePermission(app, errorList, hubDef, hubDef.HistoryPermission, "History Permission", nameof(hubDef.HistoryPermission));
                    ValidatePermission(app, errorList, hubDef, hubDef.CreateReportPermission, "Create Report Permission", nameof(hubDef.CreateReportPermission));
                    ValidatePermission(app, errorList, hubDef, hubDef.ImportPermission, "Import Permission", nameof(hubDef.ImportPermission));
                    ValidatePermission(app, errorList, hubDef, hubDef.ExportPermission, "Export Permission", nameof(hubDef.ExportPermission));
                    ValidatePermission(app, errorList, hubDef, hubDef.ReportsPermission, "Reports Permission", nameof(hubDef.ReportsPermission));
                }

                foreach (var startStep in hubDef.Starts)
                {
                    if (token.IsCancellationRequested)
                    {
                        return false;
                    }

                    // A missing permission is reported on the start step, while one with neither
                    // AnyOf nor AllOf is reported on the permission node.
                    var permission = startStep.Permission;
                    if (permission == null)
                    {
                        errorList.Add(new ValidationError(app, startStep, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}' Start '{startStep.Step}': Permission is not specified."));
                    }
                    else if (string.IsNullOrEmpty(permission.AnyOf) && string.IsNullOrEmpty(permission.AllOf))
                    {
                        errorList.Add(new ValidationError(app, permission, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}' Start '{startStep.Step}': Permission does not have any permissions."));
                    }
                }

                foreach (var step in hubDef.Steps)
                {
                    if (token.IsCancellationRequested)
                    {
                        return false;
                    }

                    foreach (var view in step.Views)
                    {
                        if (token.IsCancellationRequested)
                        {
                            return false;
                        }

                        // A view whose ViewDef matches no direct View Definition child gets a
                        // warning, not an error.
                        if (!hubDef.ViewDefs.GetChildren<ViewDefViewModel>().Any(v => v.Name == view.ViewDef))
                        {
                            errorList.Add(new ValidationError(app, view, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}' Step '{step.Name}': View refers to a non-existent View Definition '{view.ViewDef}'.", nameof(StepViewViewModel.ViewDef)));
                        }
                    }

                    // Task definitions are found at any depth under the step.
                    foreach (var taskDefinition in step.GetDescendants<TaskDefViewModel>())
                    {
                        if (token.IsCancellationRequested)
                        {
                            return false;
                        }

                        if (!hubDef.ViewDefs.GetChildren<ViewDefViewModel>().Any(v => v.Name == taskDefinition.ViewDef))
                        {
                            errorList.Add(new ValidationError(app, taskDefinition, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}' Step '{step.Name}' Task '{taskDefinition.Name}': Task Definition refers to a non-existent View Definition '{taskDefinition.ViewDef}'.", nameof(TaskDefViewModel.ViewDef)));
                        }

                        if (string.IsNullOrEmpty(taskDefinition.EntityDef))
                        {
                            errorList.Add(new ValidationError(app, taskDefinition, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}' Step '{step.Name}' Task '{taskDefinition.Name}': Task Definition has an empty Entity Definition.", nameof(TaskDefViewModel.EntityDef)));
                        }
                        else
                        {
                            // A task's entity definition must have an ancestor that is either the
                            // alnevan_Task entity in alnevan_Task or alnevan_TaskWorkflow in
                            // alnevan_Workflow.
                            if (!_applicationService.GetEntityDefs(app.Resource, taskDefinition.EntityDef).Any(ed => _applicationService.GetParentEntityDefs(app.Resource, ed.App, ed.Resource).Any(ped => (ped.App.Name == "alnevan_Task" && ped.Resource.Name == "alnevan_Task") || (ped.App.Name == "alnevan_Workflow" && ped.Resource.Name == "alnevan_TaskWorkflow"))))
                            {
                                errorList.Add(new ValidationError(app, taskDefinition, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}' Step '{step.Name}' Task '{taskDefinition.Name}': Task Definition refers to an Entity Definition '{taskDefinition.EntityDef}' that is not a 'alnevan_Task.alnevan_Task'.", nameof(TaskDefViewModel.EntityDef)));
                            }
                        }
                    }
                }

                // Covers update directives anywhere under the hub definition, not only those under
                // OnDirectives.
                foreach (var updateDirective in hubDef.GetDescendants<DirectiveViewModel>())
                {
                    if (updateDirective is IResourceViewModel<UpdateDirective> updateDirectiveViewModel && string.IsNullOrEmpty(updateDirectiveViewModel.Resource.EntityDef()))
                    {
                        errorList.Add(new ValidationError(app, (TreeItemViewModel)updateDirectiveViewModel, ErrorListItemType.Error, $"{app.Name} Hub Definition '{hubDef.Name}': Update Directive has an empty Entity Definition.", "EntityDef"));
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// True when at least one step has this action not disabled and the hub's permission is not
        /// disabled; a missing action or permission counts as enabled. A hub with no steps gives
        /// false. For example, steps whose Send actions are all disabled make Send false, whatever
        /// the permission says.
        /// </summary>
        private bool StepIsEnabled(HubDefViewModel hubDef, Func<HubDefViewModel, PermissionViewModel> permissionSelector, Func<StepViewModel, StepActionViewModel> stepActionSelector)
        {
            return hubDef.Steps.Any(step => stepActionSelector(step)?.Disabled != true) ? permissionSelector(hubDef)?.Disabled != true : false;
        }

        /// <summary>
        /// A null permission gets a hub-level warning and no further check; otherwise a permission
        /// with both AnyOf and AllOf empty gets a warning tied to that property.
        /// </summary>
        private void ValidatePermission(AppViewModel app, List<ValidationError> errorList, HubDefViewModel hubDef, PermissionViewModel permission, string permissionDisplayName, string permissionPropertyName)
        {
            if (permission == null)
            {
                errorList.Add(new ValidationError(app, hubDef, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}': Permission {permissionDisplayName} not specified."));
                return;
            }

            if (string.IsNullOrEmpty(permission.AnyOf) && string.IsNullOrEmpty(permission.AllOf))
            {
                errorList.Add(new ValidationError(app, permission, ErrorListItemType.Warning, $"{app.Name} Hub Definition '{hubDef.Name}' Permission {permissionDisplayName}: Does not have any permissions.", permissionPropertyName));
            }
        }

        #endregion


        /// <summary>
        /// Returns the resources of the app together with those from its base apps, through
        /// GetAllResourcesForApp, when the app extends another or forceIncludeBase is true.
        /// Otherwise it wraps only the app's own resources, tagged with the app. Every call in this
        /// class passes true, so it always takes the first path.
        /// </summary>
        private IEnumerable<ApplicationService.AppResource<T>> GetResources<T>(alnevan.galnelio.app.App app, Func<alnevan.galnelio.app.App, IEnumerable<T>> getResources, bool? forceIncludeBase = null)
        {
            if (!string.IsNullOrEmpty(app.Extends) || forceIncludeBase == true || (forceIncludeBase == null && !ProjectExplorer.Project.Apps.Any(a => a.Name == app.Extends)))
            {
                return _applicationService.GetAllResourcesForApp(app, getResources);
            }
            return getResources(app).Select(r => new ApplicationService.AppResource<T> { App = app, Resource = r });
        }

        /// <summary>
        /// Finds the project's app view model whose Resource equals the given app, or null when
        /// none matches.
        /// </summary>
        private AppViewModel GetViewModelForApp(alnevan.galnelio.app.App app)
        {
            return this.ProjectExplorer.Project.Apps.FirstOrDefault(a => a.Resource == app);
        }

        #endregion

        #region IHandle Implementations

        /// <summary>
        /// Skips messages marked to ignore validation, and changes made while the project is
        /// changing, while the view model is not initialized, or while an app is opening. Returns a
        /// completed task at once; the validation is queued on the UI thread and not awaited.
        /// </summary>
        Task IHandle<ViewModelChangedEventMessage>.HandleAsync(ViewModelChangedEventMessage message, CancellationToken cancellationToken)
        {
            if (!message.IgnoreValidation &&
                !this.ProjectExplorer.IsProjectChanging &&
                message.ViewModel.IsViewModelInitialized &&
                !_applicationService.IsAppOpening)
            {
                // A change on the app node itself or on any node inside it leads to validating the
                // whole app.
                var app = message.ViewModel as AppViewModel ?? message.ViewModel.GetAncestorViewModel<AppViewModel>();
                if (app != null)
                {
                    Execute.BeginOnUIThread(() => ValidateApplication(app));
                }
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Only Unloaded messages are handled, removing that app's entries by name; other load
        /// event types are ignored.
        /// </summary>
        Task IHandle<AppLoadEventMessage>.HandleAsync(AppLoadEventMessage message, CancellationToken cancellationToken)
        {
            switch (message.Type)
            {
                case AppLoadEventMessage.AppLoadEventType.Unloaded:
                    ClearValidations(message.App.Name);
                    break;
            }
            return Task.CompletedTask;
        }

        #endregion
    }
}
