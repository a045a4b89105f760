/*
 * Prompt for choosing which repository apps the external report references. OnInitialize turns the
 * stored "RepositoryApps" list, or an empty one if none is stored, into selectable items whose
 * ticks come from each app's IsSelected. Filter narrows what is shown. OK adds or removes report
 * references by name, then builds export infos for the ticked apps and fetches them through the
 * stored "Environment". It turns the application repository on and, when accepted, stores the
 * fetched list and saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using alnevan.galnelio.kpi.domain.reports;
using alnevan.galnelio.reporting.external;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Shell.Environment;
using alnevan.resourcebuilder.kBuilder.Shell.Notification;
using Environment = alnevan.resourcebuilder.kBuilder.Shell.Environment.Environment;

namespace alnevan.resourcebuilder.kBuilder.Project.Report.Reference
{
    public class EditReferencesViewModel : PromptViewModel
    {
        #region Fields

        private IEnumerable<EditReferenceViewModel> _allReferences;
        private NotificationsService _notifications;
        private UIService _uiService;

        #endregion

        #region Properties

        public OwnerObservableCollection<EditReferenceViewModel> References { get; private set; }

        public ExternalReportViewModel ExternalReport { get; private set; }

        #endregion

        #region Construction

        public EditReferencesViewModel(ExternalReportViewModel externalReport)
        {
            this.ExternalReport = externalReport;


            _notifications = IoC.Get<NotificationsService>();
            _uiService = IoC.Get<UIService>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();


            // Handle reference_apps
            var repoEntities = this.GetPropertyValue<List<ApplicationRepositoryApp>>("RepositoryApps") ?? new List<ApplicationRepositoryApp>();            
            // Each item wraps the stored app's ExternalApp, so it takes that app's name and entity
            // schemas.
            _allReferences = repoEntities.Select(e => new EditReferenceViewModel(e.ExternalApp) { IsReferenceSelected = e.IsSelected });          

            this.References = new OwnerObservableCollection<EditReferenceViewModel>(_allReferences);



        }

        protected override void OnViewLoaded(object view)
        {
            this.IsInputVisible = false;

            base.OnViewLoaded(view);
        }

        #endregion

        #region Commands       

        private string _filter;

        public string Filter
        {
            get { return _filter; }
            set
            {
                if (_filter != value)
                {
                    _filter = value;
                    this.NotifyOfPropertyChange("Filter");

                    // Case-insensitive substring match on Name, rebuilt as a new collection on
                    // each change; an empty filter shows every app.
                    this.References = new OwnerObservableCollection<EditReferenceViewModel>(_allReferences.Where(r => r.Name.IndexOf(this.Filter, StringComparison.OrdinalIgnoreCase) >= 0));
                }
            }
        }


        /// <summary>
        /// base.OK runs first, so the reference changes and the fetch below happen after the prompt
        /// has handled its own OK.
        /// </summary>
        public override async void OK()
        {
            base.OK();

            // Determine if any items need to be added or removed
            foreach (EditReferenceViewModel reference in _allReferences)
            {
                // As in the domain prompt, only apps in this list are added or removed, matched by
                // exact name.
                bool exists = this.ExternalReport.References.FirstOrDefault(a => a.Name == reference.Name) is not null;

                if (reference.IsReferenceSelected && !exists)
                {
                    ExternalAppRef appRef = new ExternalAppRef().Name(reference.Name);
                    appRef.AppEntitySchemas(reference.AppEntitySchemas);
                    this.ExternalReport.References.Children.Add(new ReferenceViewModel(appRef));
                }
                else if (!reference.IsReferenceSelected && exists)
                {
                    ReferenceViewModel r = this.ExternalReport.References.FirstOrDefault(r => r.Name == reference.Name);
                    this.ExternalReport.References.Children.Remove(r);
                }
            }
            
            var solutionReader = IoC.Get<SolutionReader>();
            var selectedExternalApps = _allReferences
                .Where(a => a.IsReferenceSelected)
                .Select((external) =>
                {
                    // The id comes from looking up the app's name among the external apps. An app
                    // with schemas exports in Local scope, limited to those schema names; one
                    // without schemas exports in Dependencies scope.
                    var referenceId = solutionReader.IdForName(ResourceManager.Instance.ExternalApps, external.Name);
                    return external.AppEntitySchemas is not null
                        ? new ResourceExportInfo(referenceId, false, ResourceDefinitionScope.Local, round: true)
                                .WithEntitySchemas(external.AppEntitySchemas.Schemas.Select(x => x.SchemaName().Data).ToList())
                        : new ResourceExportInfo(referenceId, false, ResourceDefinitionScope.Dependencies, round: true);
                })
                .ToList();

            // Push to Solution's repository
            Environment environment = this.GetPropertyValue<Environment>("Environment");
            _notifications.Notify("Fetching selected repositories...");
            List<ApplicationRepositoryApp> repoEntities = await this.ExtractApplicationsAsync(environment, selectedExternalApps);

            // The application repository is enabled whether or not the prompt was accepted.
            ResourceManager.Instance.EnableApplicationRepository = true;

            // Apply settings to the file
            if (this.Accepted)
            {
                // When accepted, the fetched list replaces "RepositoryApps", so the next opening
                // of this prompt lists these apps, and then the store is saved.
                this.SetPropertyValue("RepositoryApps", repoEntities);
                await ResourceManager.Instance.Store.Save();
            }

            
        }

        #endregion
    }
}
