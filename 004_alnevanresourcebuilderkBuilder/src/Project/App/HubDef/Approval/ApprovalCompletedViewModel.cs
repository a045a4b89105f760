/*
 * Presents an approval-completed resource as an editable tree node with a hidden, always-null
 * Name, an Event string read from and written to the resource, and a child collection of directive
 * view models built over the resource's directive list. That collection's context menu prompts for
 * a registered directive type and appends a new view model to it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Gemini.Modules.Inspector;
using alnevan.galnelio.hub.definition.approval;
using alnevan.galnelio.hub.definition.directive;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Approval
{
    using Directive = alnevan.galnelio.hub.definition.directive.Directive;

    public class ApprovalCompletedViewModel : ResourceViewModel<ApprovalCompleted>
    {
        [Browsable(false)]
        public override string Name
{
    get => null;
    set
    {
    }
}

        public string Event
        {
            get { return Resource.Event(); }
            set
            {
                // The resource is written and marked dirty only when the value differs, so
                // assigning the same event string again raises no change notification.
                if (Resource.Event() != value)
                {
                    Resource.Event(value);
                    DirtyNotifyOfPropertyChange(nameof(Event), false);
                }
            }
        }

        public CollectionViewModel<IResourceViewModel<Directive>> Directives { get; private set; }

        public ApprovalCompletedViewModel(ApprovalCompleted approvalCompleted)
            : base(approvalCompleted)
        {
            // Wraps Resource.Directives(), passing DirectiveViewModel.OnNewDirective and leaving
            // the other four arguments null.
            Directives = new ResourceCollectionViewModel<IResourceViewModel<Directive>, Directive>("Directive.png", Resource.Directives(), DirectiveViewModel.OnNewDirective, null, null, null, null) { DisplayName = "Directives", IsSortedCollection = false };
            Directives.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Directive...", ExecuteAction = AddDirective});
            Children.Add(Directives);

            // Context menu for Approval
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });
        }

        protected override void OnInitializedViewModel()
        {
            base.OnInitializedViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        private void AddDirective()
        {
            // The choices are the types returned by the directive registry, ordered by display
            // name.
            var vm = new Shell.PromptSelectionViewModel<IViewModelInfo>(ResourceRegistry<IResourceViewModel<Directive>, Directive>.GetTypes().OrderBy(vmi => vmi.DisplayName)) { DisplayMemberPath = "DisplayName" };
            Core.ViewModel.Shell.ShowInput("New Directive", "Select a new directive:", "The directive type is required.", null, vm, null);
            // Accepted is read as soon as ShowInput returns. A cancelled prompt creates nothing,
            // and otherwise the chosen type info creates a view model with both arguments null.
            if (vm.Accepted)
            {
                var childVm = vm.SelectedItem.Create(null, null);
                Directives.Children.Add(childVm);
            }
        }
    }
}
