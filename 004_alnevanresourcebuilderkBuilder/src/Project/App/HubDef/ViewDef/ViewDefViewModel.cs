/*
 * Edits a whole view definition: it tracks which nested visual is selected, which view model is
 * shown, and the breadcrumb trail from the root down to it. Child visuals report selection by
 * setting SelectedVisual, which deselects the previous one, expands its tree parent and selects
 * its tree item. ActiveViewModel drives the displayed content, and BreadCrumbs is rebuilt from it
 * on each change. The tree menu offers making a preview copy, in which every visual is read-only
 * and every items field is rebuilt as a text-block field.
 */
using Caliburn.Micro;
using Gemini.Framework;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.visual;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ViewDef = alnevan.galnelio.hub.definition.visual.ViewDef;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef
{
    public class ViewDefViewModel : DynamicVisualViewModel<alnevan.galnelio.hub.definition.visual.ViewDef>, IVisualViewModel, ICloneableViewModel
    {
        private ViewModel _activeViewModel;

        private IVisualViewModel _selectedVisual;

        public override Uri IconSource => ImageSourceHelper.GetResource("View.png");

        public ViewModel ActiveViewModel
        {
            get => _activeViewModel;
            set
            {
                // Raises BreadCrumbs as well because the trail is computed from the active view
                // model rather than stored.
                if (_activeViewModel == value) return;
                _activeViewModel = value;
                NotifyOfPropertyChange(nameof(ActiveViewModel));
                NotifyOfPropertyChange(nameof(BreadCrumbs));
                ((TreeItemViewModel)ActiveViewModel).TreeIsSelected = true;
            }
        }

        [Browsable(false)]
        public IVisualViewModel SelectedVisual
        {
            get => _selectedVisual;
            set
            {
                var previousVisual = _selectedVisual;

                if (previousVisual == value) return;

                // The field is assigned before the new visual's flag is set, so when that visual's
                // setter calls back into SelectedVisual the equality check returns at once instead
                // of recursing.
                _selectedVisual = value;

                //Deselect Previous View
                if (previousVisual != null && previousVisual.VisualIsSelected && previousVisual != _selectedVisual)
                    previousVisual.VisualIsSelected = false;

                //Select new View

                if (_selectedVisual != null)
                {
                    // Choosing a nested visual clears the view definition's own selected state, so
                    // the definition and a child are never shown as selected together.
                    VisualIsSelected = false;

                    if (!_selectedVisual.VisualIsSelected)
                        _selectedVisual.VisualIsSelected = true;

                    var parentTreeItem = SelectedVisual.GetParentViewModel<TreeItemViewModel>();

                    if (parentTreeItem != null)
                        parentTreeItem.TreeIsExpanded = true;

                    SelectedVisual.TreeIsSelected = true;
                }

                NotifyOfPropertyChange(nameof(SelectedVisual));
            }
        }


        /// <summary>
        /// Crumbs are gathered from the active view model upward, so they are reversed to run from
        /// this definition down.
        /// </summary>
        public IEnumerable<ViewModel> BreadCrumbs => BuildBreadCrumbs().Reverse();

        Visual IVisualViewModel.Resource => Resource;

        public ViewDefViewModel(alnevan.galnelio.hub.definition.visual.ViewDef viewDef) : base(viewDef)
        {
        }

        protected override void OnFirstInitializeViewModel()
        {
            // A null entry is placed ahead of the preview item in the tree menu.
            TreeMenuItems.Add(null);

            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Make Into Preview...",
                ExecuteAction = MakePreview
            });

            base.OnFirstInitializeViewModel();
        }

        public override void Open()
        {
            IoC.Get<UIService>().SetBusyUntilIdle();

            // Opening always starts at the definition itself, with it as the selected visual and
            // an empty breadcrumb trail.
            ActiveViewModel = this;
            VisualIsSelected = true;

            Shell.OpenDocument(this);
        }

        public void NavigateBreadCrumb(ViewModel viewModel)
        {
            IoC.Get<UIService>().SetBusyUntilIdle();

            ActiveViewModel = viewModel;

            // A crumb that is a visual becomes the selected visual; anything else falls back to
            // selecting the definition itself.
            if (viewModel is IVisualViewModel visual)
                visual.VisualIsSelected = true;
            else
                VisualIsSelected = true;
        }

        protected override void OnActivate()
        {
            // When the selected item's tree entry is not yet selected, only that flag is set; when
            // it already is, the inspector is pointed at it directly instead.
            if (SelectedVisual != null)
            {
                if (!SelectedVisual.TreeIsSelected)
                {
                    SelectedVisual.TreeIsSelected = true;
                }
                else
                {
                    Shell.InspectorSelectedViewModel = (ViewModel)SelectedVisual;
                }
            }
            else
            {
                if (!TreeIsSelected)
                {
                    TreeIsSelected = true;
                }
                else
                {
                    Shell.InspectorSelectedViewModel = this;
                }
            }
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// Walks parents from the active view model up to this one and yields only IVisualViewModel
        /// ancestors, including this one but never the active view model itself. For an active
        /// field inside an Items visual, the chain yields the Items view model and then this one,
        /// and after reversal the trail reads definition, then Items.
        /// </summary>
        private IEnumerable<ViewModel> BuildBreadCrumbs()
        {
            if (ActiveViewModel == this)
                yield break;

            var viewModel = ActiveViewModel.GetParentViewModel<ViewModel>();

            while (true)
            {
                if (viewModel is IVisualViewModel)
                    yield return viewModel;

                if (viewModel == this)
                    break;

                viewModel = viewModel.GetParentViewModel<ViewModel>();
            }
        }

        private void MakePreview()
        {
            const string title = "Make Preview";
            const string requestStr = "Enter a name for the preview view definition:";
            const string errorStr = "The name of the preview view definition is invalid.";

            // The validator rejects names that the application service does not accept; a null
            // result ends the command with nothing changed.
            var name = Shell.ShowInput(title, requestStr, errorStr, n => Shell.ApplicationService.IsValidName(n));

            if (name == null) return;

            IoC.Get<UIService>().SetBusyUntilIdle();

            // The copy works on cloned properties, so edits to the preview leave the source
            // definition untouched.
            var viewModel = new ViewDefViewModel(new alnevan.galnelio.hub.definition.visual.ViewDef(Resource.Properties.Clone()))
            { Name = name };

            foreach (var visual in viewModel.GetDescendants<IResourceViewModel<Visual>>())
            {
                visual.Resource.IsReadOnly(true);
                visual.IsDirty = true;

                if (visual.Resource is Items items)
                {
                    var itemsViewModel = (DynamicVisualViewModel<Items>)visual;

                    var itemsFields = itemsViewModel.GetCollection<IResourceViewModel<IItemsField>>(nameof(Items.Fields));

                    // The fields are copied to an array first because the collection is emptied
                    // while they are being replaced.
                    var itemsFieldsArray = itemsFields.ToArray();

                    itemsFieldsArray.Apply(f => itemsFields.Children.Remove(f));

                    foreach (var itemsField in itemsFieldsArray)
                    {
                        // Each field keeps its header, path, scope, required flag, size mode and
                        // grouping, but its type becomes a text block.
                        var field = new TextBlockItemsField()
                            .HeaderLabel(itemsField.Resource.HeaderLabel())
                            .Path(itemsField.Resource.Path())
                            .PathScope(itemsField.Resource.PathScope())
                            .IsRequired(itemsField.Resource.IsRequired())
                            .SizeMode(itemsField.Resource.SizeMode())
                            .FieldGrouping(itemsField.Resource.FieldGrouping());

                        // Conditions are rebuilt from cloned properties so that the preview does
                        // not share condition objects with the source field.
                        if (itemsField.Resource.EnabledWhen() != null)
                            field.EnabledWhen(ConditionFactory.CreateCondition(itemsField.Resource.EnabledWhen().Properties.Clone()));
                        if (itemsField.Resource.VisibleWhen() != null)
                            field.VisibleWhen(ConditionFactory.CreateCondition(itemsField.Resource.VisibleWhen().Properties.Clone()));


                        itemsFields.Children.Add(new DynamicVisualViewModel<TextBlockItemsField>(field));
                    }
                }
            }

            // The preview is added as a sibling in the same collection of view definitions that
            // holds this one.
            var parent = this.GetParentViewModel<ICollectionDerivedViewModel<ViewDefViewModel>>();

            parent.Children.Add(viewModel);
        }
        
        void IVisualViewModel.AddInheritedProperties(Gemini.Modules.Inspector.InspectableObjectBuilder builder, IVisualViewModel visual)
        {
        }

        /// <summary>
        /// The parent argument is ignored; the copy is built from cloned properties only.
        /// </summary>
        ViewModel ICloneableViewModel.Clone(ViewModel parent) => new ViewDefViewModel(new alnevan.galnelio.hub.definition.visual.ViewDef(Resource.Properties.Clone()));
    }
}
