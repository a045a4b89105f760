/*
 * Lists the available documentation in a document tab. On activation it fetches the documentation
 * set behind the shell's progress display and sorts the entries by name. It also sorts each
 * entry's own content and publishes the result as a new Documentations collection.
 * SelectedDocumentation tracks the user's choice, and both properties notify only on real changes.
 */
using Caliburn.Micro;
using Gemini.Framework;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Documentation;
using System.ComponentModel.Composition;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Shell.DocumentationViewer
{
	[Export]
	public sealed class DocumentationViewerViewModel : ViewModel, IRemainOpenViewModel
	{
        private OwnerObservableCollection<DocumentationInfoViewModel> _documentations;
		public OwnerObservableCollection<DocumentationInfoViewModel> Documentations
        {
            get { return _documentations; }
            set
            {
                if (_documentations != value)
                {
                    _documentations = value;
                    NotifyOfPropertyChange("Documentations");
                }
            }
        }

        private DocumentationInfoViewModel _selectedDocumentation;
        public DocumentationInfoViewModel SelectedDocumentation
        {
            get { return _selectedDocumentation; }
            set
            {
                if (_selectedDocumentation != value)
                {
                    _selectedDocumentation = value;
                    NotifyOfPropertyChange("SelectedDocumentation");
                }
            }
        }

		/// <summary>
		/// The title is fixed, and the viewer never reports unsaved changes, so both setters ignore
		/// assignments.
		/// </summary>
		public override string Name
		{
			get { return "Documentation Viewer (BETA)"; }
			set { }
		}

        public override bool IsDirty
		{
			get { return false; }
			set { }
		}

        protected override void OnActivate()
        {
            // Don't reload if we are active, just bring to the front.
            if (!IsOpen)
            {
                // The fetch runs only when IsOpen is false.
                IoC.Get<ShellViewModel>()
                    .ShowProgress("Documentation Viewer", "Fetching Documentation...", async () =>
                    {
                        // Filling a separate collection and assigning it once raises a single
                        // Documentations change instead of one per entry. The previous list stays
                        // bound until the fetch completes.
                        var docs = new OwnerObservableCollection<DocumentationInfoViewModel>();
                        foreach (var di in (await Documentation.GetDocumentations()).OrderBy(di => di.Name))
                        {
                            // Entries arrive ordered by Name, and each is sorted internally before
                            // it is added.
                            di.Sort();
                            docs.Add(di);
                        }
                        Documentations = docs;
                    });
            }

            // The call is not awaited, so base activation runs as soon as ShowProgress returns,
            // possibly before the documentation has loaded.
            base.OnActivate();
        }
	}
}
