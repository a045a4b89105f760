/*
 * Tree node for a map directive; all of its editing behaviour comes from the generic dynamic view
 * model.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive
{
    public class MapDirectiveViewModel : DynamicViewModel<alnevan.galnelio.hub.definition.directive.MapDirective>
    {
        public MapDirectiveViewModel(alnevan.galnelio.hub.definition.directive.MapDirective mapDirective) : base(mapDirective)
        {
        }
    }
}
