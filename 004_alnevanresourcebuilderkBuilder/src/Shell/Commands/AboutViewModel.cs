/*
 * Backs the About dialog. Version holds the text shown in the dialog and is set once in the
 * constructor, and Ok closes the dialog with a true result.
 */
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    public sealed class AboutViewModel : Screen
    {
        private string _version;
        /// <summary>
        /// The setter raises change notification only when the text actually differs, so assigning
        /// the same string does not refresh the view.
        /// </summary>
        public string Version
        {
            get { return _version; }
            set
            {
                if (_version != value)
                {
                    _version = value;
                    NotifyOfPropertyChange("Version");
                }
            }
        }

        public AboutViewModel()
        {
            // Two lines, for example "alnevan kBuilder" then "Version " followed by the current
            // version.
            Version = "alnevan kBuilder" + "\n" + "Version " + VersionHelper.CurrentVersion;
        }

        public void Ok()
        {
            this.TryClose(true);
        }
    }
}
