/*
 * Wizard step that migrates the enclosing app to hub definitions built around one chosen entity
 * definition. Initialization lists the app's entity definition names and preselects the first one
 * that no hub definition uses yet; the step can move on only while a definition is selected.
 * BeforeFinish refuses when the app has no views. Finish copies the non-local views into a fresh
 * app resource, runs the hub migration, adds a Hub feature if none exists, registers the resulting
 * hub definitions, and copies workflow migrations onto workflow definitions of the same name. The
 * nested resolver lets the migration find legacy data sources by composite name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using alnevan.galnelio.datasource;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Project.Templates;
using alnevan.resourcebuilder.kBuilder.Services;
using static alnevan.resourcebuilder.kBuilder.Services.ApplicationService;
using alnevan.resourcebuilder.kBuilder.Shell;
using Label = alnevan.resourcebuilder.kBuilder.Project.App.Label.LabelViewModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.QuickActions.AddHubDef
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AddHubDefViewModel : ViewModel, ICanNavigationMoveNext, IFinishNavigation
    {
        private IEnumerable<string> _entityDefs;
        private string _selectedEntityDef = null;
        private string _hubDefName = string.Empty;

        public override string Name { get { return "Add Migrated Hub Definition"; } set { } }
       
        public IEnumerable<string> EntityDefs
        {
            get { return _entityDefs; }

            set
            {
                // Uses reference comparison; a new list clears SelectedEntityDef, so any
                // preselection must follow the assignment.
                if (!ReferenceEquals(_entityDefs, value))
                {
                    _entityDefs = value;
                    SelectedEntityDef = null;
                    DirtyNotifyOfPropertyChange(() => EntityDefs);
                    NotifyOfPropertyChange(() => CanNavigationMoveNext);
                }
            }
        }
        public string SelectedEntityDef
        {
            get { return _selectedEntityDef; }

            set
            {
                if (_selectedEntityDef != value)
                {
                    _selectedEntityDef = value;
                    DirtyNotifyOfPropertyChange(() => SelectedEntityDef);
                    NotifyOfPropertyChange(() => CanNavigationMoveNext);
                }
            }
        }
        public string HubDefName
        {
            get
            {
                return this._hubDefName;
            }
            set
            {
                // The check runs before storing, so an empty input throws and leaves the previous
                // name unchanged.
                if(string.IsNullOrEmpty(value))
                {
                    throw new Exception("Invalid Hub Def Name");
                }
                this._hubDefName = value;
                DirtyNotifyOfPropertyChange(() => HubDefName);
                NotifyOfPropertyChange(() => CanNavigationMoveNext);
            }
        }

        public bool CanNavigationMoveNext
        {
            get
            {
                // Only a selected entity definition is required to proceed.
                if (SelectedEntityDef == null)
                {
                    return false;
                }
                return true;

            }
        }

        public AddHubDefViewModel()
        {
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
            // EntityDefs is assigned before the preselection below because its setter clears
            // SelectedEntityDef.
            EntityDefs = this.GetAncestorViewModel<AppViewModel>().AppEntityDefList;
            var appViewModel = this.GetAncestorViewModel<AppViewModel>();
            var existingHubDefEntities = appViewModel.HubDefs.Select(o => o.EntityDef).ToList();
            // Picks the first name that is not already the entity of an existing hub definition.
            // If every name is taken, the selection stays null and the step cannot move on.
            SelectedEntityDef = EntityDefs.FirstOrDefault(o => !existingHubDefEntities.Contains(o));
        }

        bool IFinishNavigation.FinishNavigation()
        {
            return false;
        }

        bool IFinishNavigation.BeforeFinish()
        {
            // The migration works on app-level views, so when there are none the error is shown
            // and the finish is refused.
            if (this.GetAncestorViewModel<AppViewModel>().Views.Children.Count == 0)
            {
                Shell.ShowError("No Views exist at the Application level. Migration cannot continue.");
                return false;
            }
            return true;
        }
        void IFinishNavigation.Finish()
        {
            using (var change = new AppChanging())
            {
                var appViewModel = this.GetAncestorViewModel<AppViewModel>();
                var migrate = new HubMigration.MigrateApp(new ResourceResolver(Shell.ApplicationService, appViewModel.Resource));
                var app = new galnelio.app.App(appViewModel.Resource, true);

                // Only views that are not local are copied into the app resource handed to the
                // migration.
                foreach(var view in appViewModel.Views.Where(v=>!v.IsLocal))
                {
                    app.Views.Add(view.Resource);
                }


                var newApp = migrate.Execute(app, SelectedEntityDef ?? "");

                // The Hub feature is added only when no feature's resource has exactly the Hub
                // type, and it points at the first migrated hub definition; First throws if the
                // migration produced none.
                if (!appViewModel.Features.Any(o => o.Resource.GetType() == typeof(alnevan.galnelio.feature.Hub)))
                {
                        var hub = new galnelio.feature.Hub().HideLegacy(true).Def(newApp.HubDefs.First().Name());
                        appViewModel.Features.Add(new DynamicViewModel<alnevan.galnelio.feature.Hub>(hub));
                }

                foreach (var hubDef in newApp.HubDefs)
                {
                    appViewModel.HubDefs.Add(new HubDef.HubDefViewModel(hubDef));
                }

                // Migrations are matched to workflow definitions by name; a migration with no
                // matching workflow is skipped.
                foreach (var migration in newApp.Migrations)
                {
                    var workflow = appViewModel
                        .WorkflowDefs.FirstOrDefault(o => o.Name == migration.Name);
                    if (workflow != null)
                    {
                        workflow.Resource.WorkflowDefMigration = migration.WorkflowDefMigration;
                    }
                }

         

                appViewModel.TreeIsSelected = true;
            }
        }


        /// <summary>
        /// Lets the migration look up legacy data sources across all the resources the application
        /// service gathers for the app.
        /// </summary>
        private class ResourceResolver:HubMigration.IResourceResolver
        {
            
            private readonly ApplicationService _applicationService;
            private readonly galnelio.app.App _app;

            public ResourceResolver(ApplicationService applicationService, galnelio.app.App app)
            {
                _applicationService = applicationService;
                _app = app;
            }

            public galnelio.data.DataSource GetDataSource(string name)
            {
                // Compares the given name with the composite of each source's app root name and
                // data source name. The first match wins, and null is returned when none matches.
                return _applicationService.GetAllResourcesForApp(_app, a => a.DataSources().OfType<LegacyDataSource>()).FirstOrDefault(o => ObjectNameHelper.CreateCompositeObjectName(_applicationService.GetAppRootName(o.App), o.Resource.DataSource().Name) == name)?.Resource.DataSource();
            }
        }

    }
}
