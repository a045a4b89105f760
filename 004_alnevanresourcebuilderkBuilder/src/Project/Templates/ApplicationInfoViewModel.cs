/*
 * Wizard step that gathers an application's name, label, description and optional workspace dev
 * group, then on finish builds a new AppViewModel from them. The template it belongs to is found
 * through the parent navigation prompt's TemplateSelectionViewModel, so the step must sit under
 * that prompt before Template, LoadTemplate or Finish are used. Finish calls the template's
 * BeforeComplete, fills App, and for a blank application calls Complete, which reads
 * App.References. Persist and Hydrate store and restore only the three text fields under an
 * ApplicationInfo element.
 */
using AppRepository.Client.Model;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Project.App.Label;
using alnevan.resourcebuilder.kBuilder.Project.App.Reference;
using alnevan.resourcebuilder.kBuilder.Properties;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.galnelio.app;
using alnevan.galnelio.app.launch;
using alnevan.galnelio.culture;
using alnevan.galnelio.feature;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using static alnevan.resourcebuilder.kBuilder.Services.ApplicationService;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates
{
    public class ApplicationInfoViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation, IHandleXml
    {
        /// <summary>
        /// Text fields start empty rather than null, so the first ApplicationLabel assignment can
        /// seed the name and description.
        /// </summary>
        private string _applicationName = string.Empty;
        private string _applicationLabel = string.Empty;
        private string _applicationDescription = string.Empty;
        private bool _isBlankApplication;
        private bool _isBlankApplicationVisible;
        private bool _isAddToWorkspaceVisible;
        private bool _addToWorkspace;
        /// <summary>
        /// Stays null until the dev-group fetch in OnInitializedViewModel finishes or fails.
        /// </summary>
        private IEnumerable<GetDevGroup> _devGroups;
        private GetDevGroup _selectedDevGroup;

        public ApplicationInfoViewModel()
        {
        }

        /// <summary>
        /// Load the extra information needed for this template.
        /// </summary>
        protected async override void OnInitializedViewModel()
        {
            try
            {
                // The method is async void, so a failing fetch is handled only by the catch below
                // and nothing reaches the caller.
                var devGroups = await Shell.ApplicationService.GetDevGroups();

                // Keeps only groups whose CanPublish is true, ordered by name; the query is
                // deferred, so it is re-evaluated on each enumeration.
                DevGroups = devGroups.Where(d => d.CanPublish).OrderBy(dg => dg.Name);
                // The workspace option is shown only when at least one publishable group exists;
                // on failure it keeps its earlier value.
                IsAddToWorkspaceVisible = DevGroups.Any();
            }
            catch (Exception)
            {
                // Without the group list the workspace option stays hidden.
                DevGroups = Enumerable.Empty<GetDevGroup>();
            }

            // Runs after the await, so base initialization happens only once the fetch has
            // finished or failed.
            base.OnInitializedViewModel();
        }

        /// <summary>
        /// Gets the name of the view model.
        /// </summary>
        public override string Name
        {
            get { return "Application Info"; }
            set { } // Don't allow name changes
        }

        /// <summary>
        /// Null until Finish builds it; the base Template.Complete reads App.References, so
        /// Complete must follow Finish.
        /// </summary>
        public AppViewModel App { get; private set; }

        /// <summary>
        /// Gets the application template that was selected.
        /// </summary>
        public Template Template
        {
            // Resolved on every read from the first TemplateSelectionViewModel child of the parent
            // prompt; First throws if there is none.
            get { return GetParentViewModel<NavigationPromptViewModel>().GetChildren<TemplateSelectionViewModel>().First().SelectedTemplate; }
        }

        /// <summary>
        /// Get's the application name entered for the template.
        /// </summary>
        public string ApplicationName
        {
            get { return _applicationName; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    // Null or empty input throws before anything is stored, so the previous name
                    // stays.
                    throw new Exception(Resources.Templates_ApplicationInfoViewModel_ErrorMessage_InvalidApplicationName);
                }

                // Spaces become underscores and apostrophes and parentheses are dropped, for
                // example "My App (v2)'s" becomes "My_App_v2s".
                _applicationName = value.Replace(' ', '_').Replace("'", string.Empty).Replace("(", string.Empty).Replace(")", string.Empty);

                // The cleaned value is already stored when this check fails, so listeners are told
                // to re-read CanNavigationMoveNext before the setter throws without raising
                // ApplicationName.
                if (!Shell.ApplicationService.IsValidName(_applicationName))
                {
                    NotifyOfPropertyChange("CanNavigationMoveNext");
                    throw new Exception(Resources.Templates_ApplicationInfoViewModel_ErrorMessage_InvalidApplicationName);
                }

                NotifyOfPropertyChange("ApplicationName");
                NotifyOfPropertyChange(() => CanNavigationMoveNext);
            }
        }

        /// <summary>
        /// Gets the application label entered for the template.
        /// </summary>
        public string ApplicationLabel
        {
            get { return _applicationLabel; }
            set
            {
                // The label seeds the name only while the name is empty; if the name setter
                // throws, the label is not stored.
                if(string.IsNullOrEmpty(ApplicationName))
                {
                    ApplicationName = value;
                }

                // Copies the label into the description only while the description is still empty.
                if(string.IsNullOrEmpty(ApplicationDescription))
                {
                    ApplicationDescription = value;
                }

                _applicationLabel = value;
                NotifyOfPropertyChange("ApplicationLabel");
            }
        }

        /// <summary>
        /// Gets the application description entered for the template.
        /// </summary>
        public string ApplicationDescription
        {
            get { return _applicationDescription; }
            set
            {
                _applicationDescription = value;
                NotifyOfPropertyChange("ApplicationDescription");
            }
        }

        /// <summary>
        /// Chooses the blank path: FinishNavigation returns it, Finish adds a Hub feature and calls
        /// Complete, and the base BeforeComplete skips the save prompt.
        /// </summary>
        public bool IsBlankApplication
        {
            get { return _isBlankApplication; }
            set
            {
                if (_isBlankApplication != value)
                {
                    _isBlankApplication = value;
                    NotifyOfPropertyChange("IsBlankApplication");
                    NotifyOfPropertyChange("CanNavigationMoveNext");
                }
            }
        }

        /// <summary>
        /// Set by the owning template; the basic template turns it on, the cost template leaves it
        /// false.
        /// </summary>
        public bool IsBlankApplicationVisible
        {
            get { return _isBlankApplicationVisible; }
            set
            {
                if (_isBlankApplicationVisible != value)
                {
                    _isBlankApplicationVisible = value;
                    NotifyOfPropertyChange("IsBlankApplicationVisible");
                }
            }
        }

        public bool IsAddToWorkspaceVisible
        {
            get { return _isAddToWorkspaceVisible; }
            set
            {
                if (_isAddToWorkspaceVisible != value)
                {
                    _isAddToWorkspaceVisible = value;
                    NotifyOfPropertyChange("IsAddToWorkspaceVisible");
                }
            }
        }

        public bool AddToWorkspace
        {
            get { return _addToWorkspace; }
            set
            {
                if (_addToWorkspace != value)
                {
                    _addToWorkspace = value;
                    NotifyOfPropertyChange("AddToWorkspace");
                    NotifyOfPropertyChange("CanNavigationMoveNext");
                }
            }
        }

        /// <summary>
        /// Change detection compares references, so assigning a new query with the same contents
        /// still notifies.
        /// </summary>
        public IEnumerable<GetDevGroup> DevGroups
        {
            get { return _devGroups; }
            set
            {
                if (_devGroups != value)
                {
                    _devGroups = value;
                    NotifyOfPropertyChange("DevGroups");
                }
            }
        }

        public GetDevGroup SelectedDevGroup
        {
            get { return _selectedDevGroup; }
            set
            {
                if (_selectedDevGroup != value)
                {
                    _selectedDevGroup = value;
                    NotifyOfPropertyChange("SelectedDevGroup");
                    NotifyOfPropertyChange("CanNavigationMoveNext");
                }
            }
        }

        /// <summary>
        /// Gets the moving to next flag.
        /// </summary>
        public bool CanNavigationMoveNext
        {
            get
            {
                // Re-validated through the application service on each read, so a stored but
                // invalid name blocks moving on.
                if(!Shell.ApplicationService.IsValidName(ApplicationName))
                {
                    return false;
                }

                // For example, AddToWorkspace true with no group chosen returns false until a
                // group is selected.
                if (AddToWorkspace && SelectedDevGroup == null)
                {
                    return false;
                }


                return true;
            }
        }

        public void LoadTemplate()
        {
            // The base Load asks for a .kbat file and, if its root matches this template, hydrates
            // every IHandleXml step including this one.
            Template.Load();
        }

        bool IFinishNavigation.FinishNavigation()
        {
            return IsBlankApplication;
        }

        bool IFinishNavigation.BeforeFinish()
        {
            return true;
        }

        void IFinishNavigation.Finish()
        {
            // AppOpening is disposed at the end of the block even if a step inside throws.
            using (var appOpening = new ApplicationService.AppOpening())
            {
                // Runs before App exists; the base version may ask to save and persist every step
                // to a file.
                Template.BeforeComplete();

                // Label and Description hold placeholders whose bracketed names match the keys of
                // the two labels added below.
                App = new AppViewModel(new alnevan.galnelio.app.App
                {
                    Name = ApplicationName,
                    AppScope = AppScope.Partition,
                    Version = 1,
                    Label = "[AppLabel]",
                    Description = "[AppDescription]",
                    IsConfigurable = true,
                    IsShareable = true,
                    PermissionMode = AppPermissionMode.RevokeByDefault
                });

                // The cast throws if App.Launch does not implement IDynamicViewModel.
                IDynamicViewModel launchVm = (IDynamicViewModel)App.Launch;
                DynamicViewModel<LaunchTarget> launchTargetDVm = new DynamicViewModel<LaunchTarget>(new LaunchTarget()
                .App(ApplicationName)
                .Label("[AppLabel]")
                .AppHost("Alnevan.Desktop")
                .AppHost("Alnevan.Mobile"))
                { DisplayName = Resources.Project_App_Launch_LaunchTarget_LaunchTargetViewModel_DisplayName };
                // The launch target is assigned by property name, so the launch view model must
                // expose a property called Target.
                launchVm.SetPropertyValue("Target", launchTargetDVm);

                App.ImportCultures = "alnevan_Core";

                // Complete later fetches an app for each reference whose AppFromReferenceApp is
                // still null.
                App.References.Add(new ReferenceViewModel(new AppRef { Ref = "alnevan_Core" }));

                if (IsBlankApplication)
                {
                    App.Features.Add(new DynamicViewModel<alnevan.galnelio.feature.Hub>(new alnevan.galnelio.feature.Hub()
                    .HideLegacy(true)));
                }

                App.Labels.Add(new LabelViewModel(new Label
                {
                    Key = "AppLabel",
                    Value = ApplicationLabel
                }));

                App.Labels.Add(new LabelViewModel(new Label
                {
                    Key = "AppDescription",
                    Value = ApplicationDescription
                }));

                // The dev group is applied only when the option was both shown and chosen.
                if (IsAddToWorkspaceVisible && AddToWorkspace)
                {
                    App.DevGroup = SelectedDevGroup.Name;
                }

                if (IsBlankApplication)
                {
                    // Placed after the reference is added, since the base Complete walks
                    // App.References.
                    Template.Complete();
                }
            }
        }
        
        public void Persist(XElement element)
        {
            // Only the three text fields are saved; the blank flag and dev group are not.
            var xml = new XElement("ApplicationInfo");

            xml.AddAttribute("ApplicationName", ApplicationName);
            xml.AddAttribute("ApplicationLabel", ApplicationLabel);
            xml.AddAttribute("ApplicationDescription", ApplicationDescription);

            element.Add(xml);
        }
        
        public void Hydrate(XElement element)
        {
            var xml = element.Element("ApplicationInfo");

            // A file without this element leaves the current values unchanged.
            if(xml == null)
            {
                return;
            }

            // Name goes first so the label setter does not overwrite it; if it comes back empty,
            // the name setter throws and skips the remaining assignments.
            ApplicationName = xml.GetString("ApplicationName", string.Empty);
            ApplicationLabel = xml.GetString("ApplicationLabel", string.Empty);
            // Overwrites any description the label setter just copied in.
            ApplicationDescription = xml.GetString("ApplicationDescription", string.Empty);
        }

        public void AllHydrated()
        {
        }
    }
}
