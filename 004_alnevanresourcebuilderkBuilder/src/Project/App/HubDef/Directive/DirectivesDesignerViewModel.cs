/*
 * Popup model for the directives designer. It pairs a palette of every registered directive type
 * with the directives collection being edited. Close asks the nearest HubDefViewModel ancestor to
 * close the popup.
 */
using System;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive
{
    public sealed class DirectivesDesignerViewModel : ViewModel
    {
        public OwnerObservableCollection<IViewModelInfo> AvailableDirectives { get; private set; } = new OwnerObservableCollection<IViewModelInfo>();

        public override string Name
        {
            get { return "Directives Designer"; }
            // Assignments are ignored, so the name always reads "Directives Designer".
            set
            {
            }
        }

        public CollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>> Directives { get; private set; }

        public DirectivesDesignerViewModel(CollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>> directives)
        {
            Directives = directives;
        }

        public void Close()
        {
            var vm = GetAncestorViewModel<HubDefViewModel>(Int32.MaxValue);
            vm.ClosePopup();
        }

        protected override void OnInitializeViewModel()
        {
            // Fills the palette with the registered directive types, sorted by display name,
            // before the base initialization runs.
            AvailableDirectives.AddRange(ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>, alnevan.galnelio.hub.definition.directive.Directive>.GetTypes().OrderBy(i => i.DisplayName));
            base.OnInitializeViewModel();
        }
    }
}
