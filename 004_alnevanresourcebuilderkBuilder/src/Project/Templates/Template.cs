using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Xml.Linq;
using System.Linq;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Shell;
using Microsoft.Win32;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates
{
    /// <summary>
    /// InheritedExport makes every concrete subclass discoverable through ImportMany without its
    /// own attribute.
    /// </summary>
    [InheritedExport(typeof(Template))]
    public abstract class Template
    {
        private readonly List<ViewModel> _viewModels = new List<ViewModel>();

        /// <summary>
        /// Gets the template name.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Gets a description about this application template.
        /// </summary>
        public abstract string Description { get; }

        /// <summary>
        /// Gets the collection of view models for this template.
        /// </summary>
        public IEnumerable<ViewModel> ViewModels
        {
            get { return _viewModels; }
        }

        protected void AddViewModel(ViewModel viewModel)
        {
            _viewModels.Add(viewModel);
        }

        /// <summary>
        /// Gets the valid node names that support loads.
        /// </summary>
        protected virtual IEnumerable<string> ValidLoadNames
        {
            // Null means only the class name is accepted as a file root.
            get { return null; }
        }

        /// <summary>
        /// Returns the first page of the given type, or null when the template has none.
        /// </summary>
        public TViewModel GetViewModel<TViewModel>() where TViewModel : ViewModel
        {
            foreach (var viewModel in ViewModels)
            {
                if (viewModel is TViewModel tViewModel)
                {
                    return tViewModel;
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the previous settings from a prior session for the template.
        /// </summary>
        public virtual void Load()
        {
            var dialog = new OpenFileDialog
            {
                Filter = "kBuilder Application Template (*.kbat)|*.kbat"
            };

            if (dialog.ShowDialog() == true)
            {
                var doc = XDocument.Load(dialog.FileName);

                //Verify that this is the right template to load.
                if ((XName)GetType().Name != doc.Root.Name && (ValidLoadNames == null || !ValidLoadNames.Any(n => (XName)n == doc.Root.Name)))
                {
                    IoC.Get<ShellViewModel>().ShowError("Invalid " + Name + " Template.");
                    return;
                }

                foreach (var handleXml in ViewModels.OfType<IHandleXml>())
                {
                    handleXml.Hydrate(doc.Root);
                }

                // A second pass runs after all pages are hydrated, so pages can rely on each
                // other's loaded state.
                foreach (var handleXml in ViewModels.OfType<IHandleXml>())
                {
                    handleXml.AllHydrated();
                }
            }
        }

        /// <summary>
        /// Saves the settings for the template.
        /// </summary>
        public virtual void BeforeComplete()
        {
            // Blank applications offer no save prompt; this throws if the template lacks an info
            // page.
            if (GetViewModel<ApplicationInfoViewModel>().IsBlankApplication)
            {
                return;
            }

            //Give the user an option to save the settings for this template.
            if (IoC.Get<ShellViewModel>().ShowQuestion("Save",
                "Would you like to save this application template?"))
            {
                var dialog = new SaveFileDialog
                {
                    Filter = "kBuilder Application Template (*.kbat)|*.kbat"
                };

                if (dialog.ShowDialog() != true)
                {
                    return;
                }

                //Serialize each view model in the template.
                var doc = new XDocument();
                // The class name becomes the root element, which is what Load later checks.
                var root = new XElement(GetType().Name);

                foreach (var handleXml in ViewModels.OfType<IHandleXml>())
                {
                    handleXml.Persist(root);
                }

                doc.Add(root);
                doc.Save(dialog.FileName);
            }
        }

        /// <summary>
        /// Completes the template and process the information from each view model.
        /// </summary>
        public virtual void Complete()
        {
            var appInfo = GetViewModel<ApplicationInfoViewModel>();

            IoC.Get<ShellViewModel>().ShowProgress("New Application",
                "Fetching Application References...",
                async () =>
                {
                    var appService = IoC.Get<ApplicationService>();
                    foreach (var reference in appInfo.App.References)
                    {
                        // Only references not yet resolved are fetched, so running this again
                        // repeats no lookups.
                        if (reference.AppFromReferenceApp == null)
                        {
                            var app = await appService.AddReference(reference.Name);
                            reference.AppFromReferenceApp = app;
                            reference.Refresh();
                        }
                    }
                });
        }
    }
}
