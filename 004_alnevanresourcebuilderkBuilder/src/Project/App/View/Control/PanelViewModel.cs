/*
 * View model for a panel resource in the tree: it wraps the panel's controls in a child
 * collection, offers menu items to add controls and remove the panel, and ties selection to the
 * enclosing view's inspector and document. Name changes are checked through the application
 * service and mirrored into a display name ending in "(Panel)". Cloning copies the panel and
 * rewrites root-name references for the destination app.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control
{
    using Caliburn.Micro;
    using Gemini.Framework;
    using alnevan.galnelio.ui;
    using alnevan.resourcebuilder.kBuilder.Core;
    using alnevan.resourcebuilder.kBuilder.Helpers;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    public class PanelViewModel : ResourceViewModel<Panel>, ICloneableViewModel
    {
        private bool _controlIsSelected;

        public PanelViewModel(Panel panel)
            : base(panel)
        {
            // Each control in the panel resource gets a ControlViewModel inside this collection.
            this.Controls = new ResourceCollectionViewModel<ControlViewModel, Control>(
                iconSource: "Control.png",
                resources: this.Resource.Controls,
                initialization: c => new ControlViewModel(c))
            {
                DisplayName = "Controls"
            };
            this.Controls.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Control...",
                ExecuteAction = this.AddControl
            });

            Children.Add(this.Controls);

            // Remove asks the parent whether removal is allowed and then takes this panel out of
            // the parent's children, so ParentViewModel must be set when it is used.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });
        }

        /// <summary>
        /// Follows the order of the resource's controls; First throws InvalidOperationException if
        /// any control has no matching view model in Controls.
        /// </summary>
        public IEnumerable<ControlViewModel> OrderedControls =>
            Resource.Controls.Select(c => Controls.First(cvm => cvm.Resource == c));

        public override string Name
        {
            get => Resource.Name;
            set
            {
                // An unchanged name is ignored; an invalid one throws and leaves the resource as
                // it was, and a valid one also updates DisplayName and marks the panel dirty.
                if (Resource.Name != value)
                {
                    if (!ViewModel.Shell.ApplicationService.IsValidName(value, Array.Empty<char>()))
                    {
                        throw new Exception("Invalid Name");
                    }

                    this.Resource.Name = value;
                    this.DisplayName = value;
                    this.DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        [Browsable(false)]
        public override string DisplayName
        {
            get
            {
                return base.DisplayName;
            }

            set
            {
                // The display name always carries the type: "Header" shows as "Header (Panel)",
                // and an empty or null name as "(Panel)".
                if (!string.IsNullOrEmpty(value))
                {
                    base.DisplayName = value + " (Panel)";
                }
                else
                {
                    base.DisplayName = "(Panel)";
                }
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("Panel.png");

        public ViewViewModel View => this.GetAncestorViewModel<ViewViewModel>();

        [Browsable(false)]
        public bool ControlIsSelected
        {
            get
            {
                return this._controlIsSelected;
            }

            set
            {
                // Only setting true clears the view's selected control and puts this panel in the
                // inspector; setting false just notifies.
                if (this._controlIsSelected != value)
                {
                    this._controlIsSelected = value;
                    if (value)
                    {
                        this.View.SelectedControl = null;
                        ViewModel.Shell.InspectorSelectedViewModel = this;
                    }

                    this.NotifyOfPropertyChange(nameof(this.ControlIsSelected));
                }
            }
        }

        public CollectionViewModel<ControlViewModel> Controls { get; private set; }

        public override void Open()
        {
            // Opening makes this panel the view's active item and selects it before the view is
            // shown; View must be an IDocument, or the cast throws InvalidCastException.
            this.View.ActiveViewModel = this;
            this.ControlIsSelected = true;
            ViewModel.Shell.OpenDocument((IDocument)this.View);
        }

        public void Selected(bool open)
        {
            // A double click, passed as open, skips selection here; the view's action bar is
            // cleared either way.
            if (!open)
            {
                this.ControlIsSelected = true;
            }

            this.View.ActionBar.CurrentActions = null;
        }

        protected override void OnInitializeViewModel()
        {
            // Goes through the DisplayName setter, so the loaded name gets its "(Panel)" suffix.
            DisplayName = Name;
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        private void AddControl()
        {
            ControlPromptViewModel vm = new ControlPromptViewModel();
            // Accepted is read right after ShowInput returns; the new control starts with only its
            // type and field type set.
            ViewModel.Shell.ShowInput("New Control", "Select a new control:", "The control type is required.", null, vm);

            if (vm.Accepted)
            {
                this.Controls.Children.Add(
                    new ControlViewModel(new Control { Type = vm.SelectedType, FieldType = vm.SelectedFieldType }));
            }
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The source root comes from this panel and the destination root from the paste
            // target, so root-name references in the copy are rewritten through
            // PropertiesSearch.Replace.
            string sourceRootName = this.GetAncestorViewModel<AppViewModel>().RootName;
            string destinationRootName = parent.GetAncestorViewModel<AppViewModel>().RootName;
            PanelViewModel clone = new PanelViewModel(new Panel(this.Resource));
            PropertiesSearch.Replace(
                                sourceRootName,
                                destinationRootName,
                                clone.GetThisAndDescendants<ViewModel>());
            return clone;
        }
    }
}
