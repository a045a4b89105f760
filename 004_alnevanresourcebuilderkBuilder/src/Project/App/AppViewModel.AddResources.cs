/*
 * Creates new resources inside an app view model: most add methods prompt through Shell for a
 * validated name or a type from ResourceRegistry, then wrap a new model object in a view model and
 * append it to the matching collection, doing nothing when the prompt is cancelled. It also pauses
 * the file watcher around saves. It reacts to event-aggregator messages by requerying the publish
 * command or scheduling a rebuild of the XML shown in _xmlView. That rebuild is coalesced by the
 * _populate flag, and superseded builds are cancelled through _buildXmlCancellationTokenSource.
 * Data sources can also be generated from an entity definition's attributes.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using alnevan.galnelio.app;
using alnevan.galnelio.app.documenttask;
using alnevan.galnelio.app.setting;
using alnevan.galnelio.app.deployment;
using alnevan.galnelio.culture;
using alnevan.galnelio.data;
using alnevan.galnelio.datasource;
using alnevan.galnelio.entity;
using alnevan.galnelio.entityflow;
using alnevan.galnelio.feature;
using alnevan.galnelio.group;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.feed;
using alnevan.galnelio.inflow;
using alnevan.galnelio.outflow;
using alnevan.galnelio.reporting;
using alnevan.galnelio.report;
using alnevan.galnelio.script;
using alnevan.galnelio.service;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Project.App.EntitySet;
using alnevan.resourcebuilder.kBuilder.Project.App.Group;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef;
using alnevan.resourcebuilder.kBuilder.Project.App.Label;
using alnevan.resourcebuilder.kBuilder.Project.App.LookupList;
using alnevan.resourcebuilder.kBuilder.Project.App.Role;
using alnevan.resourcebuilder.kBuilder.Project.App.Script;
using alnevan.resourcebuilder.kBuilder.Project.App.SelectTemplate;
using alnevan.resourcebuilder.kBuilder.Project.App.Trigger;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource;
using alnevan.resourcebuilder.kBuilder.Project.App.DataSource.Select;
using alnevan.resourcebuilder.kBuilder.Project.App.InflowDef;
using alnevan.resourcebuilder.kBuilder.Project.App.OutflowDef;
using alnevan.resourcebuilder.kBuilder.Project.App.Report;
using alnevan.resourcebuilder.kBuilder.Project.App.Setting;
using alnevan.resourcebuilder.kBuilder.Project.App.View;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef;
using alnevan.resourcebuilder.kBuilder.Shell;
using MahApps.Metro.IconPacks;

#endregion

namespace alnevan.resourcebuilder.kBuilder.Project.App {
    public partial class AppViewModel : DynamicViewModel<alnevan.galnelio.app.App>, IAppViewModel, IHandle<EnvironmentChangedEventMessage>, IHandle<ViewModelChangedEventMessage> {
        #region Label

        /// <summary>
        /// Asks for a key and a value in one dialog, passing addValue through to it. The validator
        /// compares the entered key with every existing label key, shows a message and returns
        /// false on a match. Returns null if the dialog is not accepted; otherwise the new label
        /// view model is appended to Labels.Children and returned.
        /// </summary>
        public LabelViewModel AddLabel(bool addValue = false) {
            PromptTwoViewModel tb = Shell.ShowInputTwo("New Label",
                "Enter a new label key:",
                "The label key is required.",
                "Enter a new label value:",
                "The label value is required.",
                addValue,
                input => {
                    foreach (LabelViewModel label in Labels) {
                        if (label.Key == input) {
                            Shell.ShowMessage("Input Invalid", "The entered label key already exists.", PackIconMaterialDesignKind.None);
                            return false;
                        }
                    }
                    return true;
                });
            if (tb.Accepted == false)
                return null;
            // The first input becomes the label key and the second its value.
            var result = new LabelViewModel(new alnevan.galnelio.culture.Label { Key = tb.Input, Value = tb.Input2 });
            Labels.Children.Add(result);
            return result;
        }

        /// <summary>
        /// Creates a label through App.AddLabel with a value prompt and hands the caller the key as
        /// a bracketed token, e.g. key Greeting gives "[Greeting]". ExpandOnAdd is switched off
        /// only for this add; the finally block restores it even if the prompt throws. Nothing is
        /// passed to labelValue when the prompt is cancelled.
        /// </summary>
        public void AddLabel(Action<string> labelValue, bool isTokenString = true) {
            App.Labels.ExpandOnAdd = false;

            try {
                LabelViewModel label = App.AddLabel(addValue: true);
                if (label != null) {
                    labelValue.Invoke("[" + label.Resource.Key + "]");
                }
            }
            finally {
                App.Labels.ExpandOnAdd = true;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Stops the watcher raising events while the save writes, so the save's own changes
        /// produce no notifications; OnAfterSave turns them back on.
        /// </summary>
        public void OnBeforeSave() {
            if (_watcher != null)
                _watcher.EnableRaisingEvents = false;
        }

        /// <summary>
        /// Events are re-enabled before Refresh, so the watcher is active again by the time the
        /// view model reloads its state.
        /// </summary>
        public void OnAfterSave() {
            if (_watcher != null)
                _watcher.EnableRaisingEvents = true;
            Refresh();
        }

        /// <summary>
        /// StatusIconSource is re-announced whenever the dirty state changes, so bound status icons
        /// update along with it.
        /// </summary>
        protected override void OnDirtyChanged() {
            NotifyOfPropertyChange("StatusIconSource");
            base.OnDirtyChanged();
        }

        #endregion

        #region Private

        /// <summary>
        /// ShowInput returns the entered name, or null or empty when cancelled, and IsValidName
        /// gates acceptance. The same pattern is followed by the other named add methods below.
        /// </summary>
        private void AddOperation() {
            var name = Shell.ShowInput(
                "New Operation",
                "Enter a name for the operation:",
                "The name of the operation is invalid.",
                n => Shell.ApplicationService.IsValidName(n),
                null);
            if (string.IsNullOrEmpty(name))
                return;
            // Operations are wrapped by the Role namespace's OperationViewModel and use an
            // AppOperation model.
            Operations.Children.Add(new Role.OperationViewModel(new AppOperation { Name = name }));
        }

        private void AddInflowDef() {
            var name = Shell.ShowInput(
                "New Inflow Definition",
                "Enter a name for the inflow definition:",
                "The name of the inflow definition is invalid.",
                n => Shell.ApplicationService.IsValidName(n),
                null);
            if (string.IsNullOrEmpty(name))
                return;
            // The type is qualified with the InflowDef namespace, because the model type of the
            // same name lives in the inflow namespace.
            InflowDefs.Children.Add(new InflowDef.InflowDefViewModel(new alnevan.galnelio.inflow.InflowDef { Name = name }));
        }

        private void AddOutflowDef() {
            var name = Shell.ShowInput(
                "New Outflow Definition",
                "Enter a name for the outflow definition:",
                "The name of the outflow definition is invalid.",
                n => Shell.ApplicationService.IsValidName(n),
                null);
            if (string.IsNullOrEmpty(name))
                return;
            // Mirrors AddInflowDef for outflow definitions.
            OutflowDefs.Children.Add(new OutflowDef.OutflowDefViewModel(new alnevan.galnelio.outflow.OutflowDef { Name = name }));
        }

        private void AddRole() {
            var name = Shell.ShowInput(
                "New Role",
                "Enter a name for the role:",
                "The name of the role is invalid.",
                n => Shell.ApplicationService.IsValidName(n),
                null);
            if (string.IsNullOrEmpty(name))
                return;
            // A role is created with only its name set; everything else keeps the model's
            // defaults.
            Roles.Children.Add(new Role.RoleViewModel(new AppRole { Name = name }));
        }

        private void AddGroup() {
            var name = Shell.ShowInput(
                "New Group",
                "Enter a name for the group:",
                "The name of the group is invalid.",
                n => Shell.ApplicationService.IsValidName(n),
                null);
            if (string.IsNullOrEmpty(name))
                return;
            // The group model is named explicitly through its full namespace to keep it apart from
            // the view-model namespace called Group.
            Groups.Children.Add(new Group.GroupViewModel(new alnevan.galnelio.group.Group { Name = name }));
        }

        private void AddScript() {
            var name = Shell.ShowInput(
                "New Script",
                "Enter a name for the script:",
                "The name of the script is invalid.",
                n => Shell.ApplicationService.IsValidName(n),
                null);
            if (string.IsNullOrEmpty(name))
                return;
            // A new script carries only its name until edited.
            Scripts.Children.Add(new Script.ScriptViewModel(new alnevan.galnelio.script.Script { Name = name }));
        }

        private void AddSelectTemplate() {
            var name = Shell.ShowInput(
                "New Select Template",
                "Enter a name for the select template:",
                "The name of the select template is invalid.",
                n => Shell.ApplicationService.IsValidName(n),
                null);
            if (string.IsNullOrEmpty(name))
                return;
            // Select templates use the data namespace model and are added to
            // SelectTemplates.Children.
            SelectTemplates.Children.Add(new SelectTemplateViewModel(new alnevan.galnelio.data.SelectTemplate { Name = name }));
        }

        /// <summary>
        /// Lists every deployment type registered in ResourceRegistry, sorted by DisplayName and
        /// shown by that property. The prompt has no validator. On acceptance, the chosen entry's
        /// Create builds the view model that is appended to Deployments.
        /// </summary>
        private void AddDeployment() {
            var prompt = new PromptSelectionViewModel<IViewModelInfo>(
                ResourceRegistry<IResourceViewModel<AppDeployment>, AppDeployment>.GetTypes().OrderBy(vmi => vmi.DisplayName)) {
                    DisplayMemberPath = "DisplayName"
                };
            Shell.ShowInput("New Deployment", "Select a new deployment:", "The deployment type is required.", null, prompt);
            if (!prompt.Accepted)
                return;
            IViewModel vm = prompt.SelectedItem.Create();
            Deployments.Children.Add(vm);
        }

        private void AddDocumentTask() {
            var name = Shell.ShowInput(
                "New Document Task",
                "Enter a name for the document task:",
                "The name of the document task is invalid.",
                n => Shell.ApplicationService.IsValidName(n),
                null);
            if (string.IsNullOrEmpty(name))
                return;
            // Unlike most add methods, this one adds to DocumentTasks itself rather than to a
            // Children collection, and names the model through a fluent Name call.
            DocumentTasks.Add(new DynamicViewModel<DocumentTask>(new DocumentTask().Name(name)));
        }

        private void AddEntityFlow() {
            var name = Shell.ShowInput(
                "New Entity Flow",
                "Enter a name for the entity flow:",
                "The name of the entity flow is invalid.",
                n => Shell.ApplicationService.IsValidName(n),
                null);
            if (string.IsNullOrEmpty(name))
                return;
            // Entity flows are added straight to EntityFlows, wrapped in a generic
            // DynamicViewModel instead of a dedicated view model type.
            EntityFlows.Add(new DynamicViewModel<EntityFlow>(new EntityFlow { Name = name }));
        }

        private void AddSetting() {
            // The registry's own ShowPrompt builds and shows the type picker here. The returned
            // prompt is checked for acceptance just like the hand-built ones.
            var prompt = ResourceRegistry<IResourceViewModel<AppSetting>, AppSetting>.ShowPrompt("New Setting", "Select a new setting:", "The setting type is required.");
            if (!prompt.Accepted)
                return;
            IViewModel vm = prompt.SelectedItem.Create();
            Settings.Children.Add(vm);
        }

        private void AddTrigger() {
            // This trigger prompt sets no DisplayMemberPath, unlike the other type pickers.
            // Choices are still ordered by DisplayName.
            var prompt = new PromptSelectionViewModel<IViewModelInfo>(
                ResourceRegistry<TriggerViewModel, alnevan.galnelio.triggers.Trigger>.GetTypes().OrderBy(vmi => vmi.DisplayName));
            Shell.ShowInput("New Trigger", "Trigger type:", "The type of the trigger is required.", null, prompt);
            if (!prompt.Accepted)
                return;
            // The created trigger view model goes straight into Triggers.Children.
            Triggers.Children.Add(prompt.SelectedItem.Create());
        }

        private void AddView() {
            var name = Shell.ShowInput(
                "New View",
                "Enter a name for the view:",
                "The name of the view is invalid.",
                n => Shell.ApplicationService.IsValidName(n),
                null);
            if (string.IsNullOrEmpty(name))
                return;
            Views.Children.Add(new ViewViewModel(new alnevan.galnelio.ui.View { Name = name }));
        }

        /// <summary>
        /// Offers every registered report type, sorted by DisplayName.
        /// </summary>
        private void AddReport() {
            var prompt = new PromptSelectionViewModel<IViewModelInfo>(
                ResourceRegistry<IResourceViewModel<ReportBase>, ReportBase>.GetTypes().OrderBy(vmi => vmi.DisplayName)) {
                    DisplayMemberPath = "DisplayName"
                };
            Shell.ShowInput("New Report", "Select a new report:", "The report type is required.", null, prompt);
            if (!prompt.Accepted)
                return;
            IViewModel vm = prompt.SelectedItem.Create();
            // Only legacy report view models get a nested report. It belongs to this app
            // (RootName) and carries one parameter named PartitionId whose value is the literal
            // "{PartitionId}".
            if (vm is IDynamicViewModel<LegacyReport> dynVm)
                dynVm.SetPropertyValue("Report", new ReportViewModel(new alnevan.galnelio.report.Report { AppName = RootName, Parameters = { new ReportParameter { Name = "PartitionId", Value = "{PartitionId}" } } }));
            Reports.Children.Add(vm);
        }

        /// <summary>
        /// Entity sets are added without any prompt and with a default, unnamed model.
        /// </summary>
        private void AddEntitySet() {
            EntitySets.Children.Add(new EntitySetViewModel(new alnevan.galnelio.entity.EntitySet()));
        }

        /// <summary>
        /// Lookup lists follow the named-resource pattern, using the lookup model from the entity
        /// data namespace.
        /// </summary>
        private void AddLookupList() {
            var name = Shell.ShowInput(
                "New Lookup List",
                "Enter a name for the lookup list:",
                "The name of the lookup list is invalid.",
                n => Shell.ApplicationService.IsValidName(n),
                null);
            if (string.IsNullOrEmpty(name))
                return;
            LookupLists.Children.Add(new LookupListViewModel(new alnevan.galnelio.entity.data.lookup.LookupList { Name = name }));
        }

        /// <summary>
        /// Workflow definitions are created with only their name set.
        /// </summary>
        private void AddWorkflowDef() {
            var name = Shell.ShowInput(
                "New Workflow Definition",
                "Enter a name for the workflow definition:",
                "The name of the workflow definition is invalid.",
                n => Shell.ApplicationService.IsValidName(n),
                null);
            if (string.IsNullOrEmpty(name))
                return;
            WorkflowDefs.Children.Add(new WorkflowDefViewModel(new alnevan.galnelio.workflow.WorkflowDef { Name = name }));
        }

        /// <summary>
        /// The hub definition model is named through its fluent Name method rather than an
        /// initializer.
        /// </summary>
        private void AddHubDef() {
            var name = Shell.ShowInput(
                "New Hub Definition",
                "Enter a name for the hub definition:",
                "The name of the hub definition is invalid.",
                n => Shell.ApplicationService.IsValidName(n),
                null);
            if (string.IsNullOrEmpty(name))
                return;
            HubDefs.Children.Add(new HubDefViewModel(new alnevan.galnelio.hub.definition.HubDef().Name(name)));
        }

        /// <summary>
        /// True when at least one registered feature type has no instance in Features yet, matched
        /// by exact runtime type. Example: registry types A and B with an A already present leaves
        /// B, so the result is true; with both present it is false.
        /// </summary>
        private bool CanAddFeature() {
            return ResourceRegistry<IResourceViewModel<Feature>, Feature>.GetTypes().Where(ft => !Features.Any(f => f.Resource.GetType() == ft.Type)).OrderBy(vmi => vmi.DisplayName).Any();
        }

        /// <summary>
        /// Uses the same filter as CanAddFeature, so the prompt offers only feature types not yet
        /// present. Each feature type can therefore be added once through this path.
        /// </summary>
        private void AddFeature() {
            var prompt = new PromptSelectionViewModel<IViewModelInfo>(
                ResourceRegistry<IResourceViewModel<Feature>, Feature>.GetTypes().Where(ft => !Features.Any(f => f.Resource.GetType() == ft.Type)).OrderBy(vmi => vmi.DisplayName)) { DisplayMemberPath = "DisplayName" };
            Shell.ShowInput("New Feature", "Select a new feature:", "The feature type is required.", null, prompt);
            if (!prompt.Accepted)
                return;
            IViewModel vm = prompt.SelectedItem.Create();
            Features.Children.Add(vm);
        }

        private void AddFeed() {
            // Every registered feed type is offered, with no filter for feeds already present, so
            // the same type can be added again.
            var prompt = new PromptSelectionViewModel<IViewModelInfo>(ResourceRegistry<IResourceViewModel<FeedDef>, FeedDef>.GetTypes().OrderBy(vmi => vmi.DisplayName)) { DisplayMemberPath = "DisplayName" };
            Shell.ShowInput("New Feed", "Select a new feed:", "The feed type is required.", null, prompt);
            if (!prompt.Accepted)
                return;
            IViewModel vm = prompt.SelectedItem.Create();
            Feeds.Children.Add(vm);
        }

        #endregion

        #region IHandle

        /// <summary>
        /// Requeries the publish menu item so its enabled state reflects the new environment. First
        /// throws if no TreeItemMenuViewModel named PublishApplication is in TreeMenuItems.
        /// </summary>
        Task IHandle<EnvironmentChangedEventMessage>.HandleAsync(EnvironmentChangedEventMessage message, CancellationToken cancellationToken) {
            TreeMenuItems.First(mi => mi is TreeItemMenuViewModel && mi.Name == nameof(PublishApplication)).RequeryCanExecute();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Acts only after initialization and when no rebuild is pending. It reacts to a change in
        /// this view model or any descendant; the ancestor search passes int.MaxValue so depth is
        /// not limited. _populate is set before the UI-thread call is queued, so further messages
        /// are ignored until PopulateDefinition clears it.
        /// </summary>
        Task IHandle<ViewModelChangedEventMessage>.HandleAsync(ViewModelChangedEventMessage message, CancellationToken cancellationToken) {
            if (_populate == false && IsInitialized) {
                if (ReferenceEquals(message.ViewModel, this) || ReferenceEquals(message.ViewModel.GetAncestorViewModel<AppViewModel>(int.MaxValue), this)) {
                    _populate = true;
                    Execute.BeginOnUIThread(() => PopulateDefinition());
                }
            }
            return Task.CompletedTask;
        }

        #endregion

        /// <summary>
        /// Cancels the previous build's token source before creating a new one, so only the newest
        /// build can return XML.
        /// </summary>
        private Task<string> BuildXml() {
            if (_buildXmlCancellationTokenSource != null) {
                _buildXmlCancellationTokenSource.Cancel();
                _buildXmlCancellationTokenSource = null;
            }
            // The task keeps its own source in a local variable. A later call that replaces the
            // field cancels this task's token rather than swapping it out from under it.
            var cancellationTokenSource = _buildXmlCancellationTokenSource = new CancellationTokenSource();
            return Task.Factory.StartNew(() => {
                // Cancellation is checked both before and after generating the XML; a superseded
                // build returns null either way.
                if (cancellationTokenSource.Token.IsCancellationRequested)
                    return null;

                string xml = null;

                ServiceHelper.RunUnCompressedAndUnPacked(() => {
                    var loader = new alnevan.galnelio.app.loader.AppLoader();
                    try {
                        // Any exception from CreateXml is swallowed, leaving xml null, and a null
                        // result from CreateXml also gives null.
                        xml = loader.CreateXml(Resource)?.ToString();
                    }
                    catch { }
                });

                if (cancellationTokenSource.Token.IsCancellationRequested)
                    return null;

                return xml;
            });
        }

        /// <summary>
        /// Runs only when an XML view exists and _isIniting is false. A null result, meaning a
        /// cancelled or failed build, or a view that has gone while awaiting, leaves the editor
        /// text unchanged.
        /// </summary>
        private async void PopulateDefinition() {
            if (_xmlView != null && _isIniting == false) {
                var xml = await BuildXml();
                if (xml == null || _xmlView == null) {
                    _populate = false;
                    return;
                }
                // _isPopulating is true only while the editor text is replaced and the pending
                // line is shown.
                _isPopulating = true;
                _xmlView.XmlEditor.Text = xml;
                // _openLineNumber of -1 means no line is pending. A pending line is scrolled to,
                // selected and focused once, then reset.
                if (_openLineNumber > -1) {
                    _xmlView.XmlEditor.ScrollToLine(_openLineNumber);
                    _xmlView.XmlEditor.SelectLine(_openLineNumber);
                    _xmlView.XmlEditor.Focus();

                    _openLineNumber = -1;
                }
                _isPopulating = false;
            }
            // Clearing _populate on every path lets the next ViewModelChangedEventMessage schedule
            // another rebuild.
            _populate = false;
        }

        /// <summary>
        /// Lets the user pick one name from App.EntityDefList and generates a data source for it;
        /// nothing happens if the prompt is cancelled.
        /// </summary>
        private void GenerateDataSource() {
            var prompt = new PromptSelectionViewModel<string>(this.App.EntityDefList);
            Shell.ShowInput("Generate Data Source", "Select an entity definition for the data source:", "The entity definition for the data source is invalid.", null, prompt);
            if (!prompt.Accepted)
                return;
            var edName = prompt.SelectedItem;
            GenerateDataSource(edName);
        }

        /// <summary>
        /// Names the data source after the object part of the composite entity-definition name and
        /// uses that name as the From alias, with the full name as From source. Attributes are
        /// added in name order. Classification attributes select their ShortLabel, so Amount and
        /// Status (Classification) become alias-prefixed Amount and Status.ShortLabel. The new data
        /// source is appended to DataSources.Children.
        /// </summary>
        public void GenerateDataSource(string entityDefName) {
            var name = ObjectNameHelper.GetObjectNameFromCompositeName(entityDefName);
            var ds = new DataSourceViewModel(new alnevan.galnelio.data.DataSource { Name = name });
            ds.From.EntityDef = entityDefName;
            ds.From.Type = FromSourceType.Entity;
            ds.From.Name = entityDefName;
            ds.From.Alias = name;
            foreach (var attr in Shell.ApplicationService.GetAllAttributesForEntityDef(App.Resource, entityDefName).OrderBy(a => a.Name)) {
                var attrName = attr.Name;
                if (attr.DataType == EntityAttributeDataType.Classification)
                    attrName += ".ShortLabel";
                // Each select is a composite of the From alias and the attribute path, built with
                // ObjectNameHelper.
                ds.Attributes.Add(new AttributeViewModel(new alnevan.galnelio.data.Select(ObjectNameHelper.CreateCompositeObjectName(ds.From.Alias, attrName), 1)));
            }
            DataSources.Children.Add(ds);
        }

        /// <summary>
        /// Resolves the attribute step and the options step from IoC and shows them in one
        /// navigation dialog titled Add Field. The dialog's result is not read here.
        /// </summary>
        private void AddField() {
            var viewModels = new ViewModel[] { IoC.Get<QuickActions.AddField.AddEntityAttributeViewModel>(), IoC.Get<QuickActions.AddField.OptionsViewModel>() };
            var prompt = new NavigationPromptViewModel(this, viewModels) { Title = "Add Field" };
            IoC.Get<IWindowManager>().ShowDialog(prompt);
        }
    }
}
