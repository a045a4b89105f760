/*
 * A MetroWindow that only loads its XAML, plus a view model that picks an environment and its
 * credentials and then installs apps into a chosen domain. OK runs the whole install: it disables
 * the project and repository explorers, signs in if needed, opens the domain picker, clears the
 * inspector and installs either Apps or GalnelioApps. The finally blocks restore the inspector,
 * sign out and re-enable the explorers whether the install succeeds, is cancelled or throws.
 * Environment selection and credential editing write to Settings just as in the plain environment
 * prompt.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Core;
using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell.Environment
{
    /// <summary>
    /// Interaction logic for InstallEnvironmentPromptView.xaml
    /// </summary>
    public partial class InstallEnvironmentPromptView : MetroWindow
    {
        #region Constructors

        public InstallEnvironmentPromptView()
        {
            this.InitializeComponent();
        }

        #endregion
    }

    public class InstallEnvironmentPromptViewModel : PromptViewModel
    {
        private string _selectedEnvironment;
        private string _username;
        private byte[] _password;

        #region Properties

        public OwnerObservableCollection<string> Environments { get; private set; }

        /// <summary>
        /// The field is set first so the credential setters save under the newly chosen
        /// environment.
        /// </summary>
        public string SelectedEnvironment
        {
            get { return _selectedEnvironment; }
            set
            {
                _selectedEnvironment = value;
                if (!string.IsNullOrEmpty(value))
                {
                    Username = Settings.Settings.EnvironmentUsername(value);
                    Password = Settings.Settings.EnvironmentPassword(value);
                }
                NotifyOfPropertyChange("SelectedEnvironment");
            }
        }

        public string Username
        {
            get { return _username; }
            set
            {
                // Saved immediately under SelectedEnvironment.
                _username = value;
                Settings.Settings.EnvironmentUsername(SelectedEnvironment, value);
                NotifyOfPropertyChange("Username");
            }
        }

        public byte[] Password
        {
            get { return _password; }
            set
            {
                // Only a different array instance is saved and announced.
                if (_password != value)
                {
                    _password = value;
                    Settings.Settings.EnvironmentPassword(SelectedEnvironment, value);
                    NotifyOfPropertyChange("Password");
                }
            }
        }

        /// <summary>
        /// Created in OnInitialize; null before then.
        /// </summary>
        public InstallDomainsPromptViewModel DomainsPrompt { get; private set; }

        public IEnumerable<Project.App.AppViewModel> Apps { get; set; }

        public IEnumerable<alnevan.galnelio.app.App> GalnelioApps { get; set; }

        #endregion

        #region Constructors

        public InstallEnvironmentPromptViewModel(IEnumerable<string> environments)
        {
            // The supplied names are wrapped in an OwnerObservableCollection for binding.
            Environments = new OwnerObservableCollection<string>(environments);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Picks the last environment if it is still listed, otherwise the first, or null when the
        /// list is empty.
        /// </summary>
        protected override void OnInitialize()
        {
            IsInputVisible = false;
            if (!string.IsNullOrEmpty(Settings.Settings.LastEnvironment) && Environments.Contains(Settings.Settings.LastEnvironment))
                SelectedEnvironment = Settings.Settings.LastEnvironment;
            else
                SelectedEnvironment = Environments.FirstOrDefault();
         
            // A new domain prompt is created here, but its domain list is only built when it is
            // first read, after sign-in.
            DomainsPrompt = IoC.Get<InstallDomainsPromptViewModel>();
            base.OnInitialize();
        }

        /// <summary>
        /// async void: the caller gets no task to wait on, and the prompt's Accepted state is
        /// already set when the awaited work below starts.
        /// </summary>
        public override async void OK()
        {
            base.OK();
            if (Accepted)
            {
                // Saved before sign-in, because SignInAsync takes its environment and credentials
                // from LastEnvironment.
                Settings.Settings.LastEnvironment = SelectedEnvironment;
                var projectExplorer = IoC.Get<ProjectExplorer.IProjectExplorer>();
                // The explorers stay disabled for the whole install and are re-enabled in the
                // outer finally.
                if (projectExplorer.Project != null)
                    projectExplorer.Project.IsEnabled = false;
                var repoExplorer = IoC.Get<ApplicationRepository.ApplicationRepositoryExplorerViewModel>();
                if (repoExplorer != null) repoExplorer.IsEnabled = false;
                try
                {
                    // A second check follows because SignInAsync reports failure only through
                    // SignedIn; returning early still runs the outer finally.
                    if (!IoC.Get<Environment>().SignedIn)
                        await IoC.Get<Environment>().SignInAsync();
                    if (!IoC.Get<Environment>().SignedIn)
                        return;
                    ShellViewModel shell = IoC.Get<ShellViewModel>();
                    // The nested prompt's outcome decides this one: declining the domain marks
                    // this prompt as not accepted.
                    shell.ShowInput(Username + " Domains", null, "Domain is required.", null, DomainsPrompt);
                    if (!DomainsPrompt.Accepted)
                    {
                        Accepted = false;
                        return;
                    }
                    var domain = DomainsPrompt.SelectedDomain.Resource;
                    var inspector = IoC.Get<Gemini.Modules.Inspector.IInspectorTool>();
                    var selection = inspector.SelectedObject;
                    // The inspector is cleared during the install, and the previous selection is
                    // put back even if the install throws.
                    inspector.SelectedObject = null;
                    try
                    {
                        // Apps takes priority; GalnelioApps is used only when Apps is null.
                        if (Apps != null)
                            await shell.ApplicationService.InstallApps(Apps, domain);
                        else await shell.ApplicationService.InstallApps(GalnelioApps, domain);
                    }
                    finally
                    {
                        inspector.SelectedObject = selection;
                    }
                }
                finally
                {
                    // Every path, including a failed sign-in or a declined domain, ends signed
                    // out, so the next install signs in again.
                    IoC.Get<Environment>().SignOut();
                    if (projectExplorer.Project != null)
                        projectExplorer.Project.IsEnabled = true;
                    if (repoExplorer != null) repoExplorer.IsEnabled = true;
                }
            }
        }

        #endregion
    }
}
