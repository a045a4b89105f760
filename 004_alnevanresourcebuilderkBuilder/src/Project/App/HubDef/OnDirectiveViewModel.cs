/*
 * Presents an OnDirective resource as a tree node. It lets the user pick the directive name and
 * holds at most one Persist child plus an ordered Directives collection. The Persist property
 * keeps three things in step: the tree children, the resource's persist value, and the enabled
 * state of the "Add Persist" menu item. Removing the persist node from the tree routes back
 * through that property. Cloning copies the resource properties into a fresh node.
 */
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef
{
    public class OnDirectiveViewModel : ResourceViewModel<OnDirective>, ICloneableViewModel
    {
        /// <summary>
        /// Backing field for Persist. The setter keeps it equal to the view model wrapping
        /// Resource.Persist().
        /// </summary>
        private OnDirectivePersistViewModel _persist;

        [Browsable(false)]
        public override string Name
        {
            get { return null; }
            set { }
        }

        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("OnDirective.png"); }
        }

        [Browsable(false)]
        public string Directive
        {
            get { return Resource.Directive(); }
            set
            {
                if(Resource.Directive() != value)
                {
                    Resource.Directive(value);
                    DirtyNotifyOfPropertyChange(nameof(Directive));
                }
            }
        }

        public OnDirectivePersistViewModel Persist
        {
            get { return _persist; }
            set
            {
                if(_persist != value)
                {
                    // Old node out, new node in. Sort then puts the new child in its place among
                    // Directives.
                    if(_persist != null)
                        Children.Remove(_persist);
                    if(value != null)
                    {
                        Children.Add(value);
                        Sort();
                        // While an application is opening, the new node is not selected, so
                        // loading does not move the tree selection.
                        if (!Shell.ApplicationService.IsAppOpening)
                            value.TreeIsSelected = true;
                    }
                    _persist = value;
                    // Passing null clears the persist setting on the resource.
                    Resource.Persist(value?.Resource);
                    DirtyNotifyOfPropertyChange(nameof(Persist));
                    TreeMenuItems.First(m => m?.Name == nameof(Persist)).RequeryCanExecute();
                }
            }
        }

        public CollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>> Directives { get; private set; }

        [Browsable(false)]
        public IEnumerable<string> DirectiveList
        {
            get
            {
                // "Persist" is the only directive name offered in the combo.
                return new[] { nameof(Persist) };
            }
        }

        public OnDirectiveViewModel(OnDirective onDirective)
            : base(onDirective)
        {
            // Enabled only while Persist is null, so this menu can add just one persist node.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Persist",
                Label = "Add Persist",
                CanExecuteAction = () => Persist == null,
                ExecuteAction = AddPersist
            });

            Directives = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>, alnevan.galnelio.hub.definition.directive.Directive>("Directive.png",
                Resource.Directives(), d => DirectiveViewModel.OnNewDirective(d)) { DisplayName = "Directives", IsSortedCollection = false };
            Directives.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Directive...", ExecuteAction = AddDirective });
            Children.Add(Directives);

            if (Resource.Persist() != null)
            {
                // Wraps a persist loaded with the resource. The setter adds it as a child and
                // writes the same object back to the resource.
                Persist = new OnDirectivePersistViewModel(Resource.Persist()) { DisplayName = nameof(Persist) };
            }
        }

        protected override void OnInitializeViewModel()
        {
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            // When the persist node is removed, for example through its own Remove menu item,
            // Persist is reset to null. This clears the resource's persist and re-enables "Add
            // Persist".
            if(e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach(var item in e.OldItems)
                {
                    if(item == Persist)
                    {
                        Persist = null;
                    }
                }
            }
            base.OnChildrenChanged(e);
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            var hubDef = GetAncestorViewModel<HubDefViewModel>();
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                        .WithEditor(this, p => p.Directive, new ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => DirectiveList))
                );
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The new OnDirective is built from a clone of the properties. Its constructor then
            // rebuilds the Directives and Persist children from that copy.
            return new OnDirectiveViewModel(new OnDirective(Resource.Properties.Clone()));
        }

        private void AddDirective()
        {
            // Offers every registered directive view model type, sorted by display name.
            var inspector = new PromptSelectionViewModel<IViewModelInfo>(
                ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>, alnevan.galnelio.hub.definition.directive.Directive>.GetTypes().OrderBy(vmi => vmi.DisplayName)) { DisplayMemberPath = nameof(IViewModelInfo.DisplayName) };
            Shell.ShowInput("New Directive", "Select a new directive:", "The directive type is required.", null, inspector);
            // If the prompt is not accepted, nothing is added.
            if(inspector.Accepted)
            {
                var item = inspector.SelectedItem.Create(null, null);
                Directives.Children.Add(item);
            }
        }

        private void AddPersist()
        {
            // Creates an empty persist resource. The Persist setter adds the node, writes it to
            // the resource and disables "Add Persist".
            Persist = new OnDirectivePersistViewModel(new OnDirectivePersist()) { DisplayName = nameof(Persist) };
        }
    }
}
