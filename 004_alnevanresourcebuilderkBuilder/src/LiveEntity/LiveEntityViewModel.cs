/*
 * A side tool pane, shown on the right at 300 pixels wide, that follows the shell's active
 * document. On construction it subscribes to the event aggregator, syncs once with the document
 * already active, and then listens for ActiveDocumentChanged. Each change moves a PropertyChanged
 * subscription from the previous document to the new one when that document is a
 * DiagnosticsViewModel. ShowEmpty is a bindable flag that starts true.
 */
using Caliburn.Micro;

using Gemini.Framework;
using Gemini.Framework.Services;

using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Shell.Diagnostics;

using System;
using System.ComponentModel.Composition;

namespace alnevan.resourcebuilder.kBuilder.LiveEntity
{
    [Export]
    public sealed class LiveEntityViewModel : Tool
    {
        private IEventAggregator _eventAggregator;
        private ShellViewModel _shell;

        private IDocument _activeItem;

        public override PaneLocation PreferredLocation => PaneLocation.Right;
        public override double PreferredWidth => 300;

        private bool _showEmpty = true;
        public bool ShowEmpty
        {
            get { return _showEmpty; }
            set
            {
                if (_showEmpty != value)
                {
                    _showEmpty = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        [ImportingConstructor]
        public LiveEntityViewModel(IEventAggregator eventAggregator, ShellViewModel shell)
        {
            _eventAggregator = eventAggregator;
            _eventAggregator.Subscribe(this);

            // Initialize Properties
            DisplayName = "Live Entity";
            _shell = shell;

            // Run the handler once by hand so a document that was already active before this tool
            // existed is picked up; the event only reports later changes.
            Shell_ActiveDocumentChanged(this, EventArgs.Empty);

            _shell.ActiveDocumentChanged += Shell_ActiveDocumentChanged;
        }

        private void Shell_ActiveDocumentChanged(object sender, EventArgs e)
        {
            // Unhook from the previous document first, so that switching documents leaves this
            // tool subscribed to at most one DiagnosticsViewModel.
            if (_activeItem as DiagnosticsViewModel != null)
            {
                (_activeItem as DiagnosticsViewModel).PropertyChanged -= Diagnostics_PropertyChanged;
            }

            _activeItem = _shell.ActiveItem;

            if (_activeItem as DiagnosticsViewModel != null)
            {
                (_activeItem as DiagnosticsViewModel).PropertyChanged += Diagnostics_PropertyChanged;
            }
        }

        private void Diagnostics_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        private void Alnevan_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            
        }
    }
}
