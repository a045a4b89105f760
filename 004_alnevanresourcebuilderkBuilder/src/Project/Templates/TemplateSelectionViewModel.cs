using System.Collections.Generic;
using System.ComponentModel.Composition;
using alnevan.resourcebuilder.kBuilder.Core;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates
{
    [Export(typeof(TemplateSelectionViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TemplateSelectionViewModel : ViewModel, ICanNavigationMoveNext
    {
        /// <summary>
        /// Snapshot of the prompt's own pages, taken before any template pages are added, so
        /// switching templates removes only template pages.
        /// </summary>
        private ViewModel[] _existingNavigationViewModels;
        private Template _selectedTemplate;

        [ImportMany]
        public IEnumerable<Template> Templates { get; private set; }

        /// <summary>
        /// Gets or sets the selected template.
        /// </summary>
        public Template SelectedTemplate
        {
            get { return _selectedTemplate; }
            set
            {
                if (_selectedTemplate != value)
                {
                    _selectedTemplate = value;
                    var navPrompt = GetParentViewModel<NavigationPromptViewModel>();

                    //Remove old template navigation view models
                    foreach (var child in navPrompt.Children.ToArray())
                    {
                        // This relies on OnInitializeViewModel having taken the snapshot first;
                        // otherwise the array is null.
                        if (!_existingNavigationViewModels.Contains(child))
                        {
                            // ToArray above copies the list so removal during iteration is
                            // allowed.
                            navPrompt.Children.Remove(child);
                        }
                    }

                    //Load new template navigation view models
                    if (value != null)
                    {
                        navPrompt.Children.AddRange(value.ViewModels);
                    }

                    DirtyNotifyOfPropertyChange("SelectedTemplate");

                    NotifyOfPropertyChange(() => CanNavigationMoveNext);
                }
            }
        }

        /// <summary>
        /// Gets the name of the view model.
        /// </summary>
        public override string Name
        {
            get { return "Template Selection"; }
            set { } // Don't allow name changes
        }

        /// <summary>
        /// Gets the moving to next flag.
        /// </summary>
        public bool CanNavigationMoveNext
        {
            get 
            {
                if (SelectedTemplate == null)
                {
                    return false;
                }

                return true; 
            }
        }

        /// <summary>
        /// Shows the next navigation screen from the template selection.
        /// </summary>
        public void SelectionMoveNext()
        {
            var navPrompt = GetParentViewModel<NavigationPromptViewModel>();
            // Guarded so a double-click cannot skip past an invalid state.
            if (navPrompt.CanMoveNext)
            {
                navPrompt.MoveNext();
            }
        }

        /// <summary>
        /// Called when the view model is initialized when navigation is shown.
        /// </summary>
        protected override void OnInitializeViewModel()
        {
            if (_existingNavigationViewModels == null)
            {
                // Taken only once, so later re-initialisation does not count template pages as
                // built-in ones.
                _existingNavigationViewModels = GetParentViewModel<NavigationPromptViewModel>().Children.Cast<ViewModel>().ToArray();
            }

            // Reassigning replaces the imported sequence with a name-sorted view for the list.
            Templates = Templates.OrderBy(t => t.Name);
            base.OnInitializeViewModel();
        }
    }
}
