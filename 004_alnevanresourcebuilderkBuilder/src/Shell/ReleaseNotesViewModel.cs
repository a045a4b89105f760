/*
 * Supplies the release-notes address for ReleaseNotesView to navigate to, and closes the dialog
 * with a true result from Ok.
 */
using Caliburn.Micro;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    public sealed class ReleaseNotesViewModel : Screen
    {
        private string _releaseNotes;

        public string ReleaseNotes
        {
            get => _releaseNotes;
            set
            {
                if (_releaseNotes != value)
                {
                    _releaseNotes = value;
                    this.NotifyOfPropertyChange("ReleaseNotes");
                }
            }
        }

        public ReleaseNotesViewModel() : base()
        {
            // Fixed address set at construction; callers can replace it before the view loads,
            // since navigation happens on load.
            ReleaseNotes = "https://releases.example/kBuilder/ReleaseNotes.html";
        }

        public void Ok()
        {
            this.TryClose(true);
        }
    }
}
