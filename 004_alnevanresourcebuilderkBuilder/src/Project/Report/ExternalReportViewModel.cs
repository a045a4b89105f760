/*
 * View model for an external report in the project tree. It mirrors the report into a private app,
 * so that code which looks up an app can find the report's references and data sources. Both
 * mirrors are rebuilt from scratch whenever the report's References or DataSources children
 * change, and once more on initialization. Two prompts edit the report's references: a repository
 * prompt, created fresh each time, and a domain prompt, created once and then reused. A tree menu
 * command writes the report definition to an .rpt file.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using alnevan.galnelio.partition;
using alnevan.resourcebuilder.kBuilder.Project.Report.Reference;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Project.App.Report;
using alnevan.resourcebuilder.kBuilder.Shell;
using Caliburn.Micro;
using Xceed.Wpf.Toolkit;
using alnevan.galnelio.datasource;
using alnevan.galnelio.reporting.external;
using AppRepository.Client.Model;

namespace alnevan.resourcebuilder.kBuilder.Project.Report
{
    public sealed class ExternalReportViewModel : DataSourceReportViewModel<ExternalReport>
    {
        #region Fields

        /// <summary>
        /// Mirror app named after the report; its References and DataSources children are wholly
        /// replaced by UpdateReferences and UpdateDataSources, so anything added to them directly
        /// is lost on the next rebuild.
        /// </summary>
        private AppViewModel _app;

        #endregion

        #region Properties

        public CollectionViewModel<ReferenceViewModel> References { get; private set; }

        public DomainAppsPromptViewModel DomainAppsPrompt { get; private set; }

        public override AppViewModel App => _app;

        #endregion

        #region Construction

        /// <summary>
        /// The report keeps an app of its own name that holds its references and data sources, so
        /// the designers that look up an app find them; the report's references are a collection
        /// of its app refs (added and removed through the report, whose list is made on the first
        /// add), and its menus offer the commands below.
        /// </summary>
        public ExternalReportViewModel(ExternalReport externalReport) : base(externalReport)
        {
            _app = new AppViewModel(new alnevan.galnelio.app.App { Name = externalReport.Name() });

            // The index argument of addResource is ignored, so where a new reference ends up is
            // left to the report's AppRef call; removal goes straight to the report's AppRefs
            // list.
            var references = new ResourceCollectionViewModel<ReferenceViewModel, ExternalAppRef>("Reference.png", externalReport.AppRefs(), r => new ReferenceViewModel(r), addResource: (r, i) => externalReport.AppRef(r), removeResource: r => externalReport.AppRefs().Remove(r));
            references.DisplayName = "References";
            References = references;
            References.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Repository References...", ExecuteAction = AddRepoReference });
            References.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Domain References...", ExecuteAction = AddDomainReferences });
            Children.Add(References);
            // These handlers keep the mirror app in step with every add, remove or reset in either
            // child collection; with no "DataSources" collection, no data source handler is
            // attached.
            References.Children.CollectionChanged += ReferencesChanged;
            this.GetCollection<IResourceViewModel<DataSourceBase>>("DataSources")?.Children.CollectionChanged += DataSourcesChanged;

            TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Export to RPT...", ExecuteAction = ExportRPT });
        }

        #endregion

        #region Private

        private void ReferencesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {   
            this.UpdateReferences();            
        }

        private void DataSourcesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.UpdateDataSources();
        }

        #endregion

        #region ViewModel        

        /// <summary>
        /// The app is initialized before its collections are refilled, and both mirrors are filled
        /// before the base initialization runs.
        /// </summary>
        protected override void OnInitializeViewModel()
        {   
            _app.InitializeViewModel();

            this.UpdateReferences();            
            this.UpdateDataSources();

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            _app.UninitializeViewModel();            

            base.OnUninitializeViewModel();
        }

        
        #endregion

        #region Commands

        /// <summary>
        /// The mirror is rebuilt after the modal dialog closes, whether it was accepted or
        /// cancelled; rebuilding is harmless when nothing changed, since it only copies the current
        /// list.
        /// </summary>
        private void AddRepoReference()
        {
            // ShowDialog since we don't want the user going back to the main window
            IoC.Get<IWindowManager>().ShowDialog(new EditReferencesViewModel(this));

            this.UpdateReferences();
        }

        /// <summary>
        /// The prompt and its environment list are built on first use only, so the sign-in,
        /// selected domain, loaded apps and filter carry over to later openings; the list of
        /// environment names is sorted alphabetically.
        /// </summary>
        private async void AddDomainReferences()
        {

            if (DomainAppsPrompt == null)
            {
                new Shell.Environment.Environment();

                // Grab Enviornments names
                List<GetUserEnvironment> envs = await ApplicationService.GetUserEnvironments();
                // RootName is passed as the app name; the prompt discards it when it parses as a
                // GUID.
                DomainAppsPrompt = new DomainAppsPromptViewModel(this, this.App?.RootName
                    , envs.Select(e => e.Name).OrderBy(s => s));
            }

            IoC.Get<IWindowManager>().ShowDialog(DomainAppsPrompt);

            // Only an accepted prompt triggers a rebuild, because only OK alters the report's
            // references.
            if (DomainAppsPrompt.Accepted)
            {
                this.UpdateReferences();
            }
        }

        /// <summary>
        /// Builds a new view model per data source from its resource through the registry, rather
        /// than placing the report's own view models in the app. When DataSourceName is empty, the
        /// first data source fills it, and later ones leave it alone. For example, with sources
        /// Orders and Items and no name set, DataSourceName becomes Orders.
        /// </summary>
        private void UpdateDataSources()
        {
            // Removing from the last index down to zero keeps the remaining indices valid while
            // the collection shrinks.
            for (int i = _app.DataSources.Children.Count - 1; i >= 0; i--)
            {
                _app.DataSources.Children.RemoveAt(i);
            }

            foreach (IResourceViewModel<DataSourceBase> dataSource in this.GetCollection<IResourceViewModel<DataSourceBase>>("DataSources"))
            {
                IResourceViewModel<DataSourceBase> viewModel = ResourceRegistry<IResourceViewModel<DataSourceBase>, DataSourceBase>.Create(dataSource.Resource);

                // Set the DataSource's name if it was not previously set
                if (string.IsNullOrEmpty(this.GetPropertyValue<string>("DataSourceName")))
                {
                    this.SetPropertyValue("DataSourceName", dataSource.Name);
                }

                _app.DataSources.Children.Add(viewModel);
            }
        }

        /// <summary>
        /// Each report reference is rewrapped in the app's own ReferenceViewModel type, which
        /// shares the name but not the namespace, around the same resource.
        /// </summary>
        private void UpdateReferences()
        {
            for (int i = _app.References.Children.Count - 1; i >= 0; i--)
            {
                _app.References.Children.RemoveAt(i);
            }

            // Iterates the report's reference view models in their current order, so the mirror
            // keeps that order.
            foreach (ReferenceViewModel reference in this.References)
            {
                _app.References.Children.Add(new alnevan.resourcebuilder.kBuilder.Project.App.Reference.ReferenceViewModel(reference.Resource));
            }
        }

        /// <summary>
        /// Writes the report definition to a user-chosen .rpt file. Export is refused with an error
        /// when the referenced data sources define parameters in conflict.
        /// </summary>
        private async void ExportRPT()
        {
            if (this.HasParameterConflicts)
            {
                //conflict, better raise an error
                IoC.Get<ShellViewModel>().ShowError("Report references data sources with conflicting parameter definitions.");
                return;
            }

            var dialog = new SaveFileDialog
            {
                Filter = "Report RPT (*.rpt)|*.rpt"
            };

            // ShowDialog returns a nullable bool, so both false and null count as a cancel and
            // write nothing.
            if (dialog.ShowDialog() == true)
            {
                var path = dialog.FileName;
                // Async must be enabled on the writer settings, because an XmlWriter created
                // without it rejects the async Write and Flush calls used below.
                using (var reportW = System.Xml.XmlWriter.Create(path, new System.Xml.XmlWriterSettings { Async = true }))
                {
                    // need to push the newline onto the text writer as the deep class starts that way.
                    await reportW.WriteRawAsync(System.Environment.NewLine);
                    // WriteRaw copies the definition verbatim with no escaping, so the file holds
                    // a newline followed by exactly the definition text.
                    await reportW.WriteRawAsync(Resource.Definition);
                    await reportW.FlushAsync();
                }
            }
        }
        #endregion

    }
}
