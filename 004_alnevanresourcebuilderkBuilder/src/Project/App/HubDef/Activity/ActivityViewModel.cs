/*
 * Wraps an activity resource for the project tree and inspector, and adds a small test console
 * that runs the activity against a live domain. The constructor adds tree menu commands and a Flow
 * child collection built from the resource's flow items; AddItem appends new item view models to
 * that collection. SignIn, SignOut, Get, Post and TryClose share the sign-in state held in
 * _environment and _domain, and CanGet and CanPost report that state. SignIn has to complete
 * before Get or Post can run. Request is seeded with a serialized default run whenever the view
 * loads, and Result receives the indented JSON response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using Caliburn.Micro;
using Gemini.Framework.Services;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.hub.definition.activity;
using alnevan.galnelio.hub.definition.activity.flow;
using alnevan.galnelio.hub.definition.approval;
using alnevan.galnelio.kpi;
using alnevan.galnelio.kpi.domain;
using alnevan.galnelio.kpi.domain.apps.activities;
using alnevan.galnelio.session;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Activity.Flow;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Approval;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Shell.Environment;
using alnevan.resourcebuilder.kBuilder.Services;
using Newtonsoft.Json;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Activity
{
    public class ActivityViewModel : ResourceViewModel<galnelio.hub.definition.activity.Activity>, ICloneableViewModel
    {
        #region Fields

        private Shell.Environment.Environment _environment;
        private galnelio.domain.Domain _domain;
        string _request;
        string _result;
        long _projectId;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The setter checks the new name with IsValidName and throws before touching the resource,
        /// so an invalid name leaves the resource unchanged. A valid name also updates DisplayName
        /// so the tree label follows it, and Get and Post address the activity by this name.
        /// </summary>
        public override string Name
        {
            get => Resource.Name();
            set
            {
                if (Resource.Name() != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Name");
                    }
                    Resource.Name(value);
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        [Browsable(false)]
        public string Label
        {
            get => Resource.Label();
            set
            {
                if (Resource.Label() != value)
                {
                    Resource.Label(value);
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }

        /// <summary>
        /// Request holds the JSON text the user edits, and only Post parses it into a run. It
        /// raises a plain property change rather than a dirty one, so editing it does not mark the
        /// resource modified; Result and ProjectId behave the same way.
        /// </summary>
        [Browsable(false)]
        public string Request
        {
            get => _request;
            set
            {
                if (_request != value)
                {
                    _request = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        [Browsable(false)]
        public string Result
        {
            get => _result;
            set
            {
                if (_result != value)
                {
                    _result = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        [Browsable(false)]
        public long ProjectId
        {
            get => _projectId;
            set
            {
                if (_projectId != value)
                {
                    _projectId = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Under the Caliburn.Micro convention this is the guard for Get. It is re-read only when a
        /// change notification for it is raised, which SignIn and SignOut do.
        /// </summary>
        [Browsable(false)]
        public bool CanGet => _environment is not null && _environment.SignedIn;

        [Browsable(false)]
        public bool CanPost => _environment is not null && _environment.SignedIn;

        public CollectionViewModel<Flow.ItemViewModel> Flow { get; private set; }

        #endregion Properties

        #region Constructors

        public ActivityViewModel(galnelio.hub.definition.activity.Activity activity) : base(activity)
        {
            TreeMenuItems.Add(new()
            {
                Name = "Condition",
                Label = "Generate Ad-Hoc...",
                ExecuteAction = GenerateAdHoc
            });
            TreeMenuItems.Add(new()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });

            // Flow is unsorted so items keep their order from the resource's flow list, and
            // ItemViewModel.OnNewItem builds one view model for each item.
            Flow = new ResourceCollectionViewModel<Flow.ItemViewModel, Item?>("Item.png", Resource.Flow(), o => ItemViewModel.OnNewItem(o))
            {
                DisplayName = "Flow",
                IsSortedCollection = false
            };
            Flow.TreeMenuItems.Add(new()
            {
                Label = "Add Item...",
                ExecuteAction = AddItem
            });
            Children.Add(Flow);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Runs two prompts in order: pick one of the user's environments, sign in, then pick a
        /// domain of that signed-in environment. Cancelling either prompt returns early and leaves
        /// any earlier sign-in state as it was.
        /// </summary>
        public async void SignIn()
        {
            var environment = new Shell.Environment.Environment();
            var environmentPrompt = new EnvironmentPromptViewModel((await Shell.ApplicationService.GetUserEnvironments(null, null, false, false)).Select(e => e.Name).OrderBy(s => s));
            Shell.ShowInput(Settings.Settings.Username + " Environments", null, null, null, environmentPrompt);
            if (!environmentPrompt.Accepted)
            {
                return;
            }
            await environment.SignInAsync();

            var domainPrompt = new DomainsPromptViewModel(environment);
            Shell.ShowInput("Domains", null, null, null, domainPrompt);
            if (!domainPrompt.Accepted)
            {
                return;
            }
            // The fields are assigned only after both prompts are accepted, and the guards are
            // then re-raised to enable Get and Post.
            _environment = environment;
            _domain = domainPrompt.SelectedDomain.Resource;
            NotifyOfPropertyChange(nameof(CanGet));
            NotifyOfPropertyChange(nameof(CanPost));
        }

        /// <summary>
        /// Signs out when an environment is held, then clears both fields unconditionally and
        /// re-raises the guards so Get and Post become disabled.
        /// </summary>
        public void SignOut()
        {
            if (_environment is not null)
            {
                _environment.SignOut();
            }
            _environment = null;
            _domain = null;
            NotifyOfPropertyChange(nameof(CanGet));
            NotifyOfPropertyChange(nameof(CanPost));
        }

        /// <summary>
        /// Result is cleared first so a failed call shows no stale output. The client is built from
        /// the environment session, the chosen domain's key and ProjectId, then scoped to
        /// App.RootName and the activity Name. kpiException and ServiceException are shown as error
        /// dialogs, and other exceptions are not caught here.
        /// </summary>
        public async void Get()
        {
            Result = string.Empty;
            var sessionInstance = new SessionInstance(_environment.Session, _domain, null);
            var activityClient = new kpiDomainClient(kpiClientContext.CreateForDomainProject(sessionInstance, _domain.Key, string.Empty, null, ProjectId))
                .App(App.RootName).Activities().Activity(Name);
            var url = activityClient.CreateUrl();
            Shell.Output($"Executing GET on URL: {url}", true);
            try
            {
                var response = await activityClient.Run();
                Result = JsonConvert.SerializeObject(response, Formatting.Indented);
            }
            catch (kpiException k)
            {
                Shell.ShowError(k.Info.message);
            }
            catch (galnelio.service.ServiceException s)
            {
                Shell.ShowError(s.Response);
            }
        }

        public async void Post()
        {
            Result = string.Empty;
            var sessionInstance = new SessionInstance(_environment.Session, _domain, null);
            var activityClient = new kpiDomainClient(kpiClientContext.CreateForDomainProject(sessionInstance, _domain.Key, string.Empty, null, ProjectId))
                .App(App.RootName).Activities().Activity(Name);
            // Request is parsed before any call is made. On bad JSON the parser's message is shown
            // and the method returns before the URL is logged or anything is sent.
            run request;
            try
            {
                request = JsonConvert.DeserializeObject<run>(Request);
            }
            catch (Exception e)
            {
                Shell.ShowError(e.Message);
                return;
            }
            var url = activityClient.CreateUrl();
            Shell.Output($"Executing POST on URL: {url}", true);
            try
            {
                var response = await activityClient.Run(request);
                Result = JsonConvert.SerializeObject(response, Formatting.Indented);
            }
            catch (kpiException k)
            {
                Shell.ShowError(k.Info.message);
            }
            catch (galnelio.service.ServiceException s)
            {
                Shell.ShowError(s.Response);
            }
        }

        /// <summary>
        /// Each time the view loads, Request is overwritten with a serialized default run, which
        /// discards text typed earlier.
        /// </summary>
        protected override void OnViewLoaded(object view)
        {
            Request = JsonConvert.SerializeObject(new run(), Formatting.Indented);
            base.OnViewLoaded(view);
        }

        /// <summary>
        /// After the base close runs, a signed-in environment is signed out, and Result and
        /// ProjectId are reset to empty and 0 for the next opening.
        /// </summary>
        public override void TryClose(bool? dialogResult = null)
        {
            base.TryClose(dialogResult);
            if (_environment is not null && _environment.SignedIn)
            {
                _environment.SignOut();
            }
            Result = string.Empty;
            ProjectId = 0;
        }

        /// <summary>
        /// Adds a Label editor to the general group; its choices come from App.LabelList, and a
        /// label created through App.AddLabel is assigned straight to Label.
        /// </summary>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, a => a.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l), new CultureLabelConverter()))
                );
        }

        /// <summary>
        /// Serializes the whole activity resource as indented JSON onto the Windows clipboard.
        /// </summary>
        private void GenerateAdHoc()
        {
            var adHoc = JsonConvert.SerializeObject(Resource, Formatting.Indented);
            IoC.Get<WindowsClipboardService>().SetText(adHoc);
            Shell.ShowMessage("Activity", "Ad-Hoc generated to the Windows Clipboard.", MahApps.Metro.IconPacks.PackIconMaterialDesignKind.None);
        }

        /// <summary>
        /// Offers every item view model type registered for Item, sorted by DisplayName; cancelling
        /// adds nothing, and an accepted choice is created and appended at the end of Flow.
        /// </summary>
        private void AddItem()
        {
            var type = new PromptSelectionViewModel<IViewModelInfo>(ResourceRegistry<Flow.ItemViewModel, Item>.GetTypes().OrderBy(vmi => vmi.DisplayName));
            Shell.ShowInput("New Item", "Select a new item:", "The item type is required.", null, type);

            if (type.Accepted)
            {
                var viewModel = type.SelectedItem.Create();
                Flow.Children.Add(viewModel);
            }
        }

        /// <summary>
        /// The parent argument is unused. The copy gets cloned resource properties, and its
        /// constructor rebuilds the Flow collection from them.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new ActivityViewModel(new(Resource.Properties.Clone()));
        }

        #endregion Methods
    }
}
