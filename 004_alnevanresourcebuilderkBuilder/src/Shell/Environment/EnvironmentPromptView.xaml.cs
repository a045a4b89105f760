/*
 * A MetroWindow that only loads its XAML, plus a view model where the user picks an environment
 * from a given list and sees its stored username and password. Selecting an environment loads its
 * saved credentials, and every edit to them is written straight back into Settings under the
 * selected environment. On initialization the last used environment is chosen if it is still
 * offered, otherwise the first one. An accepted OK saves the choice as LastEnvironment.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using alnevan.resourcebuilder.kBuilder.Core;
using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell.Environment
{
    /// <summary>
    /// Interaction logic for EnvironmentPromptView.xaml
    /// </summary>
    public partial class EnvironmentPromptView : MetroWindow
    {
        #region Constructors

        public EnvironmentPromptView()
        {
            this.InitializeComponent();
        }

        #endregion
    }

    public class EnvironmentPromptViewModel : PromptViewModel
    {
        private string _selectedEnvironment;
        private string _username;
        private byte[] _password;

        #region Properties

        public IEnumerable<string> Environments { get; private set; }

        /// <summary>
        /// _selectedEnvironment is assigned first so that the Username and Password setters below
        /// store under the new environment; a null or empty value keeps the previous credentials on
        /// screen.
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
                _username = value;
                // Every change is saved at once, keyed by the current SelectedEnvironment, so
                // there is no separate save step.
                Settings.Settings.EnvironmentUsername(SelectedEnvironment, value);
                NotifyOfPropertyChange("Username");
            }
        }

        public byte[] Password
        {
            get { return _password; }
            set
            {
                // Reference comparison: assigning the same array instance neither stores nor
                // notifies, while an equal but different array does both.
                if (_password != value)
                {
                    _password = value;
                    Settings.Settings.EnvironmentPassword(SelectedEnvironment, value);
                    NotifyOfPropertyChange("Password");
                }
            }
        }

        #endregion

        #region Constructors

        public EnvironmentPromptViewModel(IEnumerable<string> environments)
        {
            this.Environments = environments;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The generic input field is hidden because this prompt edits its own fields; an empty
        /// environment list leaves SelectedEnvironment null.
        /// </summary>
        protected override void OnInitialize()
        {
            IsInputVisible = false;
            if (!string.IsNullOrEmpty(Settings.Settings.LastEnvironment) && Environments.Contains(Settings.Settings.LastEnvironment))
                SelectedEnvironment = Settings.Settings.LastEnvironment;
            else
                SelectedEnvironment = Environments.FirstOrDefault();
            base.OnInitialize();
        }

        /// <summary>
        /// LastEnvironment is written only when the prompt ends accepted, which is what SignInAsync
        /// reads next.
        /// </summary>
        public override void OK()
        {
            base.OK();
            if (Accepted)
                Settings.Settings.LastEnvironment = SelectedEnvironment;
        }

        #endregion
    }
}
